/*
 * Drives the gacha background animations through three states: start, loop and close. The start
 * animation is exposed as an observable and runs on an animator the caller supplies. Loop and
 * close fetch the Animator on this GameObject and start it without waiting for it to finish.
 */
using System.Collections;
using UniRx;
using UnityEngine;
using UI.Scripts.Parts;

namespace UI.Scripts.SubPage.Gacha
{
    /// <summary>
    /// ガチャのバックグラウンド画像を管理するView
    /// </summary>
    public class GachaBackGroundView : MonoBehaviour
    {
        private const string BACKGROUND_START_ANIMATION_NAME = "GachaBackGround_Start";
        private const string BACKGROUND_LOOP_ANIMATION_NAME = "GachaBackGround_Loop";
        private const string BACKGROUND_CLOSE_ANIMATION_NAME = "GachaBackGround_Close";
        private Animator _animator;

        /// <summary>
        /// FromCoroutine is cold, so nothing plays until the result is subscribed; the observable
        /// then emits one Unit after the start animation ends and completes.
        /// </summary>
        public IObservable<Unit> PlayBackGroundStartAnimation(Animator animator){
            _animator = animator;
            return Observable.FromCoroutine<Unit>(DoPlayBackgroundStartAnimation);
        }

        private IEnumerator DoPlayBackgroundStartAnimation(IObserver<Unit> observer, CancellationToken cancellationToken)
        {
            yield return _animator.PlayAsync (BACKGROUND_START_ANIMATION_NAME);
            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }

        public void PlayBackGroundLoopAnimation(){
            // Overwrites whatever animator PlayBackGroundStartAnimation stored, so the start and
            // loop animations can run on different animators.
            _animator = gameObject.GetComponent<Animator>();
            _animator.Play(BACKGROUND_LOOP_ANIMATION_NAME);
        }

        public void PlayBackGroundCloseAnimation(){
            _animator = gameObject.GetComponent<Animator>();
            _animator.Play(BACKGROUND_CLOSE_ANIMATION_NAME);
        }
    }
}
