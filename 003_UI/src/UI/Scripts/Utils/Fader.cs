/*
 * Animates a reactive value over time or frames: each Fade replaces any running fade, feeds
 * fadeFunc the progress and the value captured at start, and keeps InProgress true until
 * completion.
 */
using System;
using UniRx;

namespace UI.Scripts.Utils
{
	public class Fader<T> : IDisposable
	{
		private readonly SerialDisposable _subscription;
		private readonly ReactiveProperty<T> _value;
		private readonly ReactiveProperty<bool> _inProgress;

		public Fader(T initialValue)
		{
			_subscription = new SerialDisposable();
			_value = new ReactiveProperty<T>(initialValue);
			_inProgress = new ReactiveProperty<bool>(false);
		}

		public IReadOnlyReactiveProperty<T> Value { get { return _value; } }
		public IReadOnlyReactiveProperty<bool> InProgress { get { return _inProgress; } }

		public void Fade(float time, bool ignoreTimeScale, Func<float, T, T> fadeFunc)
		{
			_inProgress.Value = true;
			// Assigning to the SerialDisposable disposes the previous fade, so a new call
			// interrupts the old one, whose completion callback then never runs.
			_subscription.Disposable = Observable
				.FromCoroutine(cancel =>
				{
					// Read when the coroutine starts, so an interrupted fade continues from its
					// partial value.
					var fromValue = _value.Value;
					return BattleHelper.PlayPerformance(time, t =>
					{
						_value.Value = fadeFunc(t, fromValue);
					}, cancel, ignoreTimeScale);
				})
				.Subscribe(_ => { }, () => { _inProgress.Value = false; });
		}

		public void FadeByFrameCount(int frameCount, bool ignoreTimeScale, Func<float, T, T> fadeFunc)
		{
			_inProgress.Value = true;
			_subscription.Disposable = Observable
				.FromCoroutine(cancel =>
				{
					var fromValue = _value.Value;
					return BattleHelper.PlayFramePerformance(frameCount, t =>
					{
						_value.Value = fadeFunc(t, fromValue);
					}, cancel, ignoreTimeScale);
				})
				.Subscribe(_ => { }, () => { _inProgress.Value = false; });
		}

		public void Dispose()
		{
			_subscription.Dispose();
		}
	}
}
