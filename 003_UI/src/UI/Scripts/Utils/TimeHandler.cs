/*
 * Builds a timer, polled every frame, that emits the cycle number each time elapsed time enters a
 * new cycle. The first cycle lasts dueTimeStart and later cycles last timeSpan; both must be
 * non-zero, since their ticks are divisors.
 */
using System;
using UniRx;

namespace UI.Scripts.Utils
{
	public static class TimeHandler
	{
		/// <summary>
		/// 経過時間から何回目の周期かを求め、周期が変わった時に通知する
		/// </summary>
		public static IObservable<int> RepeatTimer(TimeSpan dueTimeStart, TimeSpan timeSpan)
		{
			// These variables are captured when RepeatTimer is called, not on Subscribe, and every
			// subscriber shares them.
			var count = 0;
			// 開始時間
			var startTime = DateTime.Now;
			var firstCount = 0;
			var firstDelay = TimeSpan.Zero;
			var periodTime = dueTimeStart;

			return Observable
				.EveryUpdate()
				.Select(_ =>
				{
					// 経過時間
					var elapsed = DateTime.Now.Subtract(startTime);
					// 遅延を考慮した経過時間を周期で割り、現在の経過時間が何度めの経過時間かを取得
					return Convert.ToInt32(
					(
						elapsed.Subtract(firstDelay).Ticks / periodTime.Ticks)
						) + firstCount;
				})
				.Where(cycle =>
				{
					if (cycle == count)
					{
						return false;
					}

					// For example, with a due time of 5 s and a period of 10 s, 0 is filtered
					// until 5 s gives 1. The offset then becomes 5 s and the period 10 s, so 15 s
					// gives 2 and 25 s gives 3.
					if (count == 0)
					{
						// タイマーの最初の実行時のみの処理
						// 以降は最初の遅延分を差し引き、周期で計算する
						firstDelay = dueTimeStart;
						periodTime = timeSpan;
						firstCount = 1;
					}

					count = cycle;

					return true;
				});
		}

		/// <summary>
		/// dueTimeを指定しない場合、periodの時間を最初に適応する（periodが60秒なら、60秒後に撃たれる）
		/// </summary>
		public static IObservable<int> RepeatTimer(TimeSpan timeSpan)
		{
			return RepeatTimer(timeSpan, timeSpan);
		}
	}
}
