/*
 * Holds the oracle assist gauge for one OracleAssist. Callers add to it, fill it or reset it, and
 * the value is clamped to 0–100. It is usable once full, and activation is broadcast through a
 * subject created on first request.
 */
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain
{
	public class OracleAssistSlot
	{
		/// <summary>
		/// ゲージのMax値
		/// </summary>
		public const float GAUGE_MAX = 100f;

		private const float N = 300f;
		private const float M = 200f;
		private const float A = 3f;
		private const float B = 5f;
		private const float Z = 2f;

		private OracleAssist _oracleAssist;

		/// <summary>
		/// 空読みゲージ
		/// </summary>
		private ReactiveProperty<float> _gauge;

		private Subject<Unit> _onActivateOracleAssistSubject;

		public OracleAssistSlot(OracleAssist oracleAssist)
		{
			_oracleAssist = oracleAssist;
			_gauge = new ReactiveProperty<float>();
			Reset();
		}

		public bool CanUseOracleAssist
		{
			get { return _gaugeValue >= GAUGE_MAX; }
		}

		/// <summary>
		/// Each access builds a new derived property that turns true when the gauge reaches
		/// GAUGE_MAX.
		/// </summary>
		public IReadOnlyReactiveProperty<bool> ChangeCanUseOracleAssist
		{
			get
			{
				return _gauge
					.Select(g => g >= GAUGE_MAX)
					.ToReadOnlyReactiveProperty();
			}
		}

		private float _gaugeValue
		{
			get { return _gauge.Value; }
			// Every write is clamped, so 95 plus 20 stores 100, and a negative add cannot go below
			// 0.
			set { _gauge.Value = Mathf.Clamp(value, 0, GAUGE_MAX); }
		}

		public IReadOnlyReactiveProperty<float> Gauge
		{
			get { return _gauge; }
		}

		public void IncreaseGaugeBy(float addValue)
		{
			_gaugeValue += addValue;
		}

		public void Fill()
		{
			_gaugeValue = GAUGE_MAX;
		}

		public void Reset()
		{
			_gaugeValue = 0;
		}

		public IObservable<Unit> ActivateOracleAssistAsObservable()
		{
			return _onActivateOracleAssistSubject ?? (_onActivateOracleAssistSubject = new Subject<Unit>());
		}

		/// <summary>
		/// Does nothing until ActivateOracleAssistAsObservable has been called, because the subject
		/// is created there.
		/// </summary>
		public void NotifyActivateOracleAssist()
		{
			if (_onActivateOracleAssistSubject == null)
			{
				return;
			}

			_onActivateOracleAssistSubject.OnNext(Unit.Default);
		}
	}
}
