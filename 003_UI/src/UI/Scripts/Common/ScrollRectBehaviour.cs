/*
 * Re-publishes end-of-drag events on this object as a UniRx stream, emitting one Unit for each
 * OnEndDrag call it receives. RequireComponent keeps a ScrollRect on the same object.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Unit = UniRx.Unit;

namespace UI.Scripts.Common
{
    /// <summary>
    /// ScrollRectの挙動の管理
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class ScrollRectBehaviour : MonoBehaviour,IEndDragHandler
    {
        private Subject<Unit> _isEndDrag = new Subject<Unit>();

        /// <summary>
        /// ドラッグ終了
        /// </summary>
        public IObservable<Unit> IsEndDrag => _isEndDrag;

        void IEndDragHandler.OnEndDrag(PointerEventData data)
        {
            _isEndDrag.OnNext(Unit.Default);
        }
    }
}
