/*
 * Replaces the heal multiplier used for one target while the state lasts. Initialize turns the
 * configured ratio into a multiplier. OnTriggered sets up the owner existence synchroniser and
 * hooks BattleFacade.HealMultiplier; the hook is stored under ID and disposed in OnBeforeStateEnd.
 */
using System;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UnityEngine;
using UniRx;
using BattleStage.Scripts.Hookable;


namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_HealAmplifier : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		public const string JN_RATIO = "ratio";


		readonly BehaviourPartID _id = BehaviourPartID.New ();
		float _ratio;

		public Behaviour_HealAmplifier () {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		public void Initialize(JSONNode node) {
			var args = node ["arguments"];
			// The argument is an offset from 1, clamped at 0: 0.3 gives 1.3, -0.5 gives 0.5 and -2
			// gives 0, so the multiplier is never negative.
			_ratio = Mathf.Max (0, 1f + args [JN_RATIO].AsFloat);
		}

		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			// Duplicates compare the derived multipliers, not the raw arguments.
			var earlier = this.FindSame (earlierState);
			if (earlier == null)
				return Skill.Expirators.DuplicationJudgement.Undecidable;

			// 効果量の比較のため、未知の型が渡された場合は実行時エラーにする
			return earlier._ratio.AcceptGreater (_ratio);
		}



		public void OnBeginState (ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData) {}




		public void OnTriggered (
			ISkillBehaviour behaviour,
			SkillProcessData processData, 
			CharacterUnit target,
			IPersistentState state = null)
		{
			OwnerExistenceSyncronizer.CreateWithDefaultCallbacksIfNecessary (this, behaviour, target, state, processData);

			var healMult = BattleFacade.HealMultiplier;

			// HealMultiplier is queried with a unit, so the hook compares UnitIDs and overwrites
			// the result only for this target. The ratio replaces the result rather than
			// multiplying it.
			IDisposable hook = healMult.HookAfter (
				processData.EffectSet,
				(IHookEvent<float> x, SkillProcessData data, CharacterUnit unit) => {
					if (unit.UnitID == target.UnitID)
						x.OverwriteResult (_ratio);
			});
			state.SetValue (ID, hook);
		}

		public void OnBeforeStateEnd(
			ISkillBehaviour behaviour,
			CharacterUnit target, 
			IPersistentState state, 
			StateEndReason reason,
			ISkillEffectSet trigger = null)
		{
			var hook = state.GetValue<IDisposable> (ID);
			if (hook == null)
				return;
			hook.Dispose ();
		}

		public string DebugDescription {
			get { return ToString (); }
		}
	}
}
