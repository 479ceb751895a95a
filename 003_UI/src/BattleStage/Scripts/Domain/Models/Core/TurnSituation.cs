/*
 * Tracks one battle turn: the current BattlePhase, one ActiveSkillSituation slot for each skill
 * phase (sudden attack, main action, counter, additional, oracle assist) and an IntervalSituation
 * for phases without a skill. ProceedPhase, ProceedToOracleAssistPhase and EndImmediatly close
 * whatever situation is open, move the phase and mark slots that never ran as skipped. Static
 * accessors reach the turn through ModelRoot.Director.CurrentSituation. Static event subscriptions
 * send unit deaths and persistent-state ends to whichever phase situation is current. A null slot
 * means unsettled, and a skip marker means the phase was passed over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Status;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Core
{
	public class TurnSituation
	{
		/// <summary>
		/// Shared by all turns. GetActiveSkillSituationSafely hands it out when no real skill
		/// situation exists, and the next ProceedPhase closes it and drops it.
		/// </summary>
		private static ActiveSkillSituation _dummySituation;

		private BattlePhase _phase;

		private IntervalSituation _intervalSituation;

		/// <summary>
		/// Each slot stays null until its phase opens a situation or marks it skipped. The
		/// Unsettled properties test exactly that null.
		/// </summary>
		private ActiveSkillSituation _suddenAttack;

		private ActiveSkillSituation _mainAction;

		private ActiveSkillSituation _counterAttack;
		public ActiveSkillSituation _additionalAttack;
		public ActiveSkillSituation _oracleAssist;

		/// <summary>
		/// All skill slots start null, so every phase begins unsettled.
		/// </summary>
		public TurnSituation(int turn)
		{
			Turn = turn;
			_phase = BattlePhase.StandBy;
		}

		// note: Eventsを使って自動的にロギングする
		public static void SubscribeEventsForPresentation()
		{
			// AddTo disposes the subscriptions together with the BattleController. Calling this
			// more than once adds another subscription, so each event would be recorded once per
			// call.
			var battleController = SingletonMonoBehaviour<BattleController>.Instance;

			EventCenter.Observable<Event_UnitDied>()
				.Subscribe(StoreEvent)
				.AddTo(battleController);

			// Unit deaths are stored unfiltered. State-end events pass through FilterEvent first.
			EventCenter.Observable<Event_PersistentStateEnd>()
				.Where(FilterEvent)
				.Subscribe(StoreEvent)
				.AddTo(battleController);
		}

		private static void StoreEvent<T>(T ev)
			where T : IDomainEvent
		{
			IPhaseSituation curSit;
			// Events that arrive with no director or no current turn are dropped without notice.
			if (!TryGetCurrentPhaseSituation(out curSit))
			{
				return;
			}

			curSit.RecordEvent(ev);
		}

		private static bool FilterEvent(Event_PersistentStateEnd ev)
		{
			// Ends for any reason other than being overwritten are always kept.
			if (ev.Reason != Skill.StateEndReason.Overwrited)
			{
				return true;
			}

			// 効果持続が上書きされた瞬間の自分の終了は情報に加えない
			return (ev.CausedEffectSetID != ev.EffectSetID);
		}

		/// <summary>
		/// Never returns null. It falls back to the shared dummy, which is created once and reused
		/// until ProceedPhase closes it, so callers outside a skill phase write into a throwaway
		/// situation.
		/// </summary>
		public static ActiveSkillSituation GetActiveSkillSituationSafely()
		{
			if (ModelRoot.Director != null && Current != null && Current.CurrentSkillSitutation != null)
			{
				return Current.CurrentSkillSitutation;
			}

			if (_dummySituation == null)
			{
				_dummySituation = new ActiveSkillSituation();
			}

			return _dummySituation;
		}

		/// <summary>
		/// Returns false when no turn exists. It also returns false when the current phase has no
		/// skill slot or its slot is still null.
		/// </summary>
		public static bool TryGetCurrentSkillSituation(out ActiveSkillSituation result)
		{
			if (ModelRoot.Director == null || Current == null)
			{
				result = null;
				return false;
			}
			result = Current.CurrentSkillSitutation;
			return result != null;
		}

		/// <summary>
		/// Returns true whenever a turn exists. Outside skill phases, the getter creates the
		/// IntervalSituation on demand.
		/// </summary>
		public static bool TryGetCurrentPhaseSituation(out IPhaseSituation result)
		{
			if (ModelRoot.Director == null || Current == null)
			{
				result = null;
				return false;
			}

			result = Current.CurrentPhaseSitutation;
			return true;
		}

		/// <summary>
		/// Reads ModelRoot.Director without a check, so it throws when no director exists. The Try
		/// methods test for this first.
		/// </summary>
		public static TurnSituation Current
		{
			get { return ModelRoot.Director.CurrentSituation; }
		}

		public static CharacterUnit CurrentOperator
		{
			get
			{
				// Null outside character-action and OracleAssist phases. Inside them, it reads the
				// Operator of that phase's slot.
				return Current.Phase.IsCharacterAction() || Current.Phase == BattlePhase.OracleAssist
					? Current.CurrentSkillSitutation.Operator
					: null;
			}
		}

		public int Turn { get; private set; }

		/// <summary>
		/// The player party is yielded before the enemy party, so the updates run in that order.
		/// </summary>
		private IEnumerable<Party> BothParty()
		{
			yield return ModelRoot.Instance.PlayerParty;
			yield return ModelRoot.Instance.EnemyParty;
		}

		/// <summary>
		/// Only units whose CheckStatusChanged returns true get UpdateStatusEffect. Each party's
		/// expired persistent states are then deleted.
		/// </summary>
		public void UpdateExtraStatusOnTurnBegining()
		{
			BothParty().Foreach(party =>
			{
				party.ActiveUnits.Where(x => x.CheckStatusChanged())
					.Foreach(x =>
					{
						x.UpdateStatusEffect();
					});
				party.PersistentStates.DeleteExpired();
			});
		}

		/// <summary>
		/// Unlike the turn-begin update, this runs CheckStatusChanged on every active unit and
		/// ignores the result. No UpdateStatusEffect call follows.
		/// </summary>
		public void UpdateExtraStatusOnPhaseEnd()
		{
			BothParty().Foreach(party =>
			{
				party.ActiveUnits.Foreach(x => { x.CheckStatusChanged(); });
				party.PersistentStates.DeleteExpired();
			});
		}

		public BattlePhase Phase
		{
			get { return _phase; }
		}

		/// <summary>
		/// Phases without a skill slot map to null. A phase absent from this map makes the
		/// CurrentSkillSitutation getter throw KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<BattlePhase, Func<TurnSituation, ActiveSkillSituation>> _skillSituationGetMap
			= new Dictionary<BattlePhase, Func<TurnSituation, ActiveSkillSituation>>
			{
				{BattlePhase.StandBy, _ => null},
				{BattlePhase.BeginTurn, _ => null},
				{BattlePhase.SuddenAttack, x => x._suddenAttack},
				{BattlePhase.MainTurnAction, x => x._mainAction},
				{BattlePhase.CounterAttack, x => x._counterAttack},
				{BattlePhase.AdditionalAttack, x => x._additionalAttack},
				{BattlePhase.EndTurn, _ => null},
				{BattlePhase.OracleAssist, x => x._oracleAssist},
			};

		/// <summary>
		/// Only phases that own a slot are listed, so assigning CurrentSkillSitutation during
		/// StandBy, BeginTurn or EndTurn throws KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<BattlePhase, Action<TurnSituation, ActiveSkillSituation>> _skillSituationSetMap
			= new Dictionary<BattlePhase, Action<TurnSituation, ActiveSkillSituation>>
			{
				{BattlePhase.SuddenAttack, (x, v) => x._suddenAttack = v},
				{BattlePhase.MainTurnAction, (x, v) => x._mainAction = v},
				{BattlePhase.CounterAttack, (x, v) => x._counterAttack = v},
				{BattlePhase.AdditionalAttack, (x, v) => x._additionalAttack = v},
				{BattlePhase.OracleAssist, (x, v) => x._oracleAssist = v},
			};

		public BattlePhase ProceedPhase()
		{
			// nullスキルは後始末する
			if (_dummySituation != null)
			{
				_dummySituation.CloseSituation();
				_dummySituation = null;
			}

			// nullスキルの場合は状態を入れる
			if (_phase.IsCharacterAction())
			{
				// Must be read before the phase moves, because CurrentSkillSitutation is keyed by
				// _phase. The slot is swapped for the lottery-skip marker, but the original object
				// held in sitToClose is the one that gets closed.
				var sitToClose = CurrentSkillSitutation;
				if (sitToClose.Operator == null)
				{
					CurrentSkillSitutation = ActiveSkillSituation.SkippedByLottery;
				}

				sitToClose.CloseSituation();
			}
			else if (_intervalSituation != null)
			{
				// Dropping it lets CurrentPhaseSitutation build a fresh IntervalSituation for the
				// next non-skill phase.
				_intervalSituation.CloseSituation();
				_intervalSituation = null;
			}

			// フェイズ更新
			_phase = _phase.NextPhase();

			// Entering a character-action phase fills its slot with a new situation. This has to
			// follow the phase change so the setter targets the new phase.
			if (_phase.IsCharacterAction())
			{
				CurrentSkillSitutation = new ActiveSkillSituation();
			}

			return _phase;
		}

		/// <summary>
		/// The new situation lands in _oracleAssist because the setter is keyed by the phase just
		/// assigned. The previous phase decides which slots get marked. Example: leaving a phase
		/// after a skill action with no counter attack yet leaves _counterAttack null, so it
		/// becomes SkippedByOracleAssist. The main action slot is never touched.
		/// </summary>
		public void ProceedToOracleAssistPhase()
		{
			if (_phase.IsCharacterAction())
			{
				CurrentSkillSitutation.CloseSituation();
			}

			var currentPhase = Phase;
			_phase = BattlePhase.OracleAssist;
			CurrentSkillSitutation = new ActiveSkillSituation();

			if (currentPhase.IsAfterSkillAction())
			{
				if (CounterAttackUnsettled)
				{
					_counterAttack = ActiveSkillSituation.SkippedByOracleAssist;
				}

				// Only a slot that is still unsettled is marked as skipped.
				if (AdditionalAttackUnsettled)
				{
					_additionalAttack = ActiveSkillSituation.SkippedByOracleAssist;
				}
			}
			else
			{
				if (SuddenAttackUnsettled)
				{
					_suddenAttack = ActiveSkillSituation.SkippedByOracleAssist;
				}
			}
		}

		/// <summary>
		/// Skill and OracleAssist phases answer with their slot. All other phases share one
		/// IntervalSituation, created on demand and dropped by ProceedPhase.
		/// </summary>
		public IPhaseSituation CurrentPhaseSitutation
		{
			get
			{
				if (_phase.IsCharacterAction() || _phase == BattlePhase.OracleAssist)
				{
					return CurrentSkillSitutation;
				}

				if (_intervalSituation == null)
				{
					_intervalSituation = new IntervalSituation();
				}
				return _intervalSituation;
			}
		}

		/// <summary>
		/// Both accessors dispatch on the current Phase through the two maps above.
		/// </summary>
		public ActiveSkillSituation CurrentSkillSitutation
		{
			get { return _skillSituationGetMap[Phase].Invoke(this); }
			private set { _skillSituationSetMap[Phase].Invoke(this, value); }
		}

		// note: ターンを即終了させるスキルの場合に、フェイズを終わらせる
		public void EndImmediatly()
		{
			// Closes whatever situation is open, then jumps straight to EndTurn. Sudden, counter
			// and additional slots that are still null are marked skipped by lottery, and the main
			// action slot is left as it is.
			IPhaseSituation currentSit;
			if (TryGetCurrentPhaseSituation(out currentSit))
			{
				currentSit.CloseSituation();
			}

			var currentPhase = Phase;
			_phase = BattlePhase.EndTurn;

			if (SuddenAttackUnsettled)
			{
				_suddenAttack = ActiveSkillSituation.SkippedByLottery;
			}

			if (CounterAttackUnsettled)
			{
				_counterAttack = ActiveSkillSituation.SkippedByLottery;
			}

			if (AdditionalAttackUnsettled)
			{
				_additionalAttack = ActiveSkillSituation.SkippedByLottery;
			}
		}

		public ActiveSkillSituation SuddenAttack
		{
			get { return _suddenAttack; }
		}

		/// <summary>
		/// Skipped and Unsettled are distinct: a skipped slot holds a marker object, so it is not
		/// unsettled.
		/// </summary>
		public bool SuddenAttackSkipped
		{
			get { return ActiveSkillSituation.IsSkipped(_suddenAttack); }
		}

		public bool SuddenAttackUnsettled
		{
			get { return _suddenAttack == null; }
		}

		public ActiveSkillSituation TurnAction
		{
			get { return _mainAction; }
		}

		public bool TurnActionSkipped
		{
			get { return ActiveSkillSituation.IsSkipped(_mainAction); }
		}

		public bool TurnActionUnsettled
		{
			get { return _mainAction == null; }
		}

		public ActiveSkillSituation CounterAttack
		{
			get { return _counterAttack; }
		}

		public bool CounterAttackSkipped
		{
			get { return ActiveSkillSituation.IsSkipped(_counterAttack); }
		}

		public bool CounterAttackUnsettled
		{
			get { return _counterAttack == null; }
		}

		public ActiveSkillSituation AdditionalAttack
		{
			get { return _additionalAttack; }
		}

		public bool AdditionalAttackSkipped
		{
			get { return ActiveSkillSituation.IsSkipped(_additionalAttack); }
		}

		public bool AdditionalAttackUnsettled
		{
			get { return _additionalAttack == null; }
		}

		public ActiveSkillSituation OracleAssist
		{
			get { return _oracleAssist; }
		}

		public bool OracleAssistSkipped
		{
			get { return ActiveSkillSituation.IsSkipped(_oracleAssist); }
		}

		public bool OracleAssistUnsettled
		{
			get { return _oracleAssist == null; }
		}
	}
}
