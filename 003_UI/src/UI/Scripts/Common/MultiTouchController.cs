/*
 * Keeps Input.multiTouchEnabled switched on only while some caller holds an undisposed handle from
 * ActivateMultiTouch. The single instance is created before the first scene loads and turns
 * multi-touch off. Each activate or dispose then re-applies the state of the shared counter, which
 * never drops below zero.
 */
using UnityEngine;
using UniRx;

namespace UI.Scripts.Common
{
    public class MultiTouchController
    {
        private MultiTouchController()
        {
            _counter = new ReferenceCounter();
            Input.multiTouchEnabled = false;
        }

        private static MultiTouchController _instance;

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        private static void Initialize()
        {
            _instance = new MultiTouchController();
        }
        
        public static MultiTouchController Instance => _instance;

        private readonly ReferenceCounter _counter;

        public System.IDisposable ActivateMultiTouch()
        {
            _counter.Increase();
            Update();
            return Disposable.Create(() =>{
                _counter.Decrease();
                Update();                
            });
        }

        private void Update()
        {
            Input.multiTouchEnabled = _counter.Referenced;
        }

    }
}
