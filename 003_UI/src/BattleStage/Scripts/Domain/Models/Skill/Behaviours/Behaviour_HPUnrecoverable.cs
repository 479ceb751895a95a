/*
 * Blocks healing on the target while the state lasts. The work happens in OnBeginState rather than
 * in OnTriggered: a before-hook on CanHeal forces the result to false. The hook is stored under ID
 * so that OnBeforeStateEnd can dispose it and end the block.
 */
using System;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_HPUnrecoverable : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		readonly BehaviourPartID _id = BehaviourPartID.New ();

		public Behaviour_HPUnrecoverable() {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		public void Initialize(JSONNode node) {
		}




		public void OnBeginState (ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData) {
			var hook = target.CanHeal.HookBefore(
				processData.EffectSet,
				( ev , _ ) => { ev.OverwriteResult (false); }
			);
			state.SetValue (ID, hook);
		}




		/// <summary>
		/// Triggering does nothing; the block depends solely on the hook set when the state begins.
		/// </summary>
		public void OnTriggered (
			ISkillBehaviour behaviour,
			SkillProcessData processData,
			CharacterUnit targetUnit,
			IPersistentState state = null) {}




		public void OnBeforeStateEnd(
			ISkillBehaviour behaviour,
			CharacterUnit target, 
			IPersistentState state, 
			StateEndReason reason,
			ISkillEffectSet trigger = null)
		{
			// Disposing the hook removes the override; if none was stored, the method returns
			// without effect.
			var isHealingHook = state.GetValue<IDisposable>(ID);
			if (isHealingHook == null)
				return;
			isHealingHook.Dispose ();
		}




		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			// いずれにしても書き込みを行わないので、最も優先度の低い旧Effectを返す
			return Skill.Expirators.DuplicationJudgement.KeepPrevious;
		}

		public string DebugDescription {
			get { return ToString (); }
		}
	}
}
