/*
 * Extension checks on persistent states. One ties a temporal state to the skill executing this
 * turn, and the other ties a state to whether its origin unit still exists.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models.Status
{
	public static class IPersistentStateExtensions
	{
		/// <summary>
		/// True only for a TemporalState whose effect set has no persistent definition and whose
		/// skill ID matches the skill currently executing. Any missing piece gives false.
		/// </summary>
		public static bool IsTemporalEffectOfCurrentTurn(this IPersistentState state, ISkillEffectSet effectSet)
		{
			if (state == null)
			{
				return false;
			}

			if (effectSet.PersistentState != null)
			{
				return false;
			}

			if (!(state is TemporalState))
			{
				return false;
			}

			ActiveSkillSituation nakedOperatorSit;
			if (!TurnSituation.TryGetCurrentSkillSituation(out nakedOperatorSit))
			{
				return false;
			}

			return (nakedOperatorSit.ActiveSkill.Skill.ID == ((SkillEffectSet)effectSet).SkillMaster.ID);
		}

		/// <summary>
		/// False unless the effect set opts into SyncToOwnerExistence and an origin unit is known.
		/// It then returns true once that unit no longer exists.
		/// </summary>
		public static bool IsInactiveByOwnerExistence(this IPersistentState state)
		{
			if (state == null)
			{
				return false;
			}

			if (state.EffectSet == null || state.EffectSet.PersistentState == null)
			{
				return false;
			}

			var persistentState = state.EffectSet.PersistentState;
			if (!persistentState.SyncToOwnerExistence)
			{
				return false;
			}

			// note: 対象ユニットの存在を参照する
			var origin = state.OriginUnit;
			if (origin == null)
			{
				return false;
			}
			return !origin.Exists;
		}
	}
}
