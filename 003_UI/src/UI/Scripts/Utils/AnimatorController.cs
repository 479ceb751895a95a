/*
 * Wraps one Animator to play a state, enabling the Animator when a playback subscribes and
 * disabling it when the playback completes. All three play methods share one SerialDisposable, so
 * starting a new playback disposes the previous one and cancels its coroutine, and Dispose cancels
 * whatever is running. PlayCore treats a state as finished once the Animator has entered it and
 * then left it. PlayByNormalizedTimeCore waits until the state's normalized time reaches 1.
 */
using UniRx;
using System;
using System.Collections;
using UnityEngine;

namespace UI.Scripts.Utils{
	
	public class AnimatorController : IDisposable
	{
		public AnimatorController(Animator animator)
		{
		    _subscription = new SerialDisposable();
            Target = animator;
		}

		public Animator Target { get; private set; }
        private readonly SerialDisposable _subscription;
        private const int LAYER = 0;
        private const float FINISH_TIME = 1f;

        public void Play(string stateName)
        {
            _subscription.Disposable = Observable.FromCoroutine(coroutineCancellationToken => PlayCore(stateName, coroutineCancellationToken))
                .DoOnSubscribe(() => Target.enabled = true)
                .DoOnCompleted(() => Target.enabled = false)
                .Subscribe();
        }

        public IObservable<Unit> PlayAsObservable(string stateName)
        {
            // Deferred: nothing plays until subscribed, and subscribing replaces any playback held
            // in _subscription.
            return Observable.Create<Unit>(observer =>
            {
                _subscription.Disposable =
                    Observable.FromCoroutine(coroutineCancellationToken => PlayCore(stateName, coroutineCancellationToken))
                        .DoOnSubscribe(() => Target.enabled = true)
                        .DoOnCompleted(() => Target.enabled = false)
                        .DoOnCancel(() => observer.OnCompleted())
                        .Subscribe(observer);

                return _subscription.Disposable;
            });
        }

        public void PlayByNormalizedTime(string stateName)
        {
            _subscription.Disposable =
                Observable.FromCoroutine(coroutineCancellationToken => PlayByNormalizedTimeCore(stateName, coroutineCancellationToken))
                    .DoOnSubscribe(() => Target.enabled = true)
                    .DoOnCompleted(() => Target.enabled = false)
                    .Subscribe();
        }

        public void Dispose()
        {
            _subscription.Dispose();
        }

        private IEnumerator PlayByNormalizedTimeCore(string stateName, CancellationToken cancel)
        {
            if (cancel.IsCancellationRequested) yield break;
            Target.Play(stateName, LAYER);
            yield return new WaitWhile(() =>
            {
                var animatorState = Target.GetCurrentAnimatorStateInfo(LAYER);
                // Keeps waiting until the state is current and its normalized time reaches 1.0, or
                // until cancelled; at 0.6 of the clip it is still waiting.
                return !cancel.IsCancellationRequested && (!animatorState.IsName(stateName) || animatorState.normalizedTime < FINISH_TIME);
            });
        }
        
		private IEnumerator PlayCore(string stateName, CancellationToken cancel)
		{
            if(cancel.IsCancellationRequested) yield break;
			Target.Play(stateName, LAYER);
			// First waits until the state becomes current, so the next wait cannot end before the
			// state is entered.
			yield return new WaitWhile(() => !cancel.IsCancellationRequested && !Target.GetCurrentAnimatorStateInfo(LAYER).IsName(stateName));
			// Then waits until the Animator moves to another state; a state with no exit keeps
			// this waiting until cancelled.
			yield return new WaitWhile(() => !cancel.IsCancellationRequested && Target.GetCurrentAnimatorStateInfo(LAYER).IsName(stateName));
		}
	}
}
