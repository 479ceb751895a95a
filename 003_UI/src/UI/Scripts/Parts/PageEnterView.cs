/*
 * Subscribes to a view model's page-enter stream and ignores its values, logging any error through
 * Debug.LogException. Only one subscription is kept, so each Bind disposes the previous one, and
 * OnDestroy disposes the last.
 */
using System;
using UI.Scripts.Interfaces.Parts;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class PageEnterView : MonoBehaviour
    {
        [SerializeField, Header("ページアニメーション")] private Animator _animator;

        private IDisposable _subscription;

        public void Bind(IPageEnterViewModel viewModel)
        {
            _subscription?.Dispose();

            _subscription = viewModel.OnPageEnter
                                     .Subscribe(_ =>
                                      {
                                      }, Debug.LogException);
        }

        public void Bind(IPageEnterViewModel viewModel, string idleAnimationName)
        {
            _subscription?.Dispose();


            // Waits until layer 0 of the animator is in the named idle state, takes the first such
            // frame, and only then subscribes to OnPageEnter.
            _subscription = _animator
                           .OnAnimatorMoveAsObservable()
                           .Where(_ => _animator.GetCurrentAnimatorStateInfo(0).IsName(idleAnimationName))
                           .First()
                           .SelectMany(viewModel.OnPageEnter)
                           .Subscribe(_ =>
                            {
                            }, Debug.LogException);
        }

        private void OnDestroy()
        {
            _subscription?.Dispose();
        }
    }
}
