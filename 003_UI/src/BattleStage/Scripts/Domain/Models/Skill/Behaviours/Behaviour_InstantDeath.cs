/*
 * Kills the target outright when triggered, calling Dead with this behaviour as the cause. It
 * takes no arguments and keeps no state, so its other lifecycle methods are empty.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Hookable;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_InstantDeath : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		readonly BehaviourPartID _id = BehaviourPartID.New ();

		public Behaviour_InstantDeath () {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		public void Initialize(JSONNode node) {}


		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			// Undecidable is returned only when no earlier part of this type is in the state;
			// otherwise the earlier effect is kept.
			var earlier = this.FindSame (earlierState);
			if (earlier == null)
				return Skill.Expirators.DuplicationJudgement.Undecidable;

			// 特に何も優先するものがないので、最も優先度の低い旧Effectを返す
			return Skill.Expirators.DuplicationJudgement.KeepPrevious;
		}




		public void OnBeginState (ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData) {}




		public void OnTriggered (
			ISkillBehaviour behaviour,
			SkillProcessData processData, 
			CharacterUnit target,
			IPersistentState state = null)
		{
			// No condition is checked here; the call is made on every trigger.
			target.Dead (behaviour);
		}

		public void OnBeforeStateEnd(
			ISkillBehaviour behaviour,
			CharacterUnit target, 
			IPersistentState state, 
			StateEndReason reason,
			ISkillEffectSet trigger = null) {}

		public string DebugDescription {
			get { return ToString (); }
		}
	}
}
