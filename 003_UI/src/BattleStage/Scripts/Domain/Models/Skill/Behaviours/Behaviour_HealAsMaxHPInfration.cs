/*
 * Heals the target by an amount derived from how far persistent variations have raised or lowered
 * its MaxHP. Every trigger heals once and nothing is stored in the state, so ending the state has
 * nothing to undo. A new effect is always judged as Overwrite.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;


namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_HealAsMaxHPInfration : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		readonly BehaviourPartID _id = BehaviourPartID.New ();

		public Behaviour_HealAsMaxHPInfration () {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		public void Initialize(JSONNode node) {}




		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			return Skill.Expirators.DuplicationJudgement.Overwrite;
		}




		public void OnBeginState (ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData) {}




		public void OnTriggered (
			ISkillBehaviour behaviour,
			SkillProcessData processData, 
			CharacterUnit target,
			IPersistentState state = null)
		{
			var effector = processData.OwnerUnit;

			// Only the persistent variation of MaxHP is used as the base: for example, a +200
			// MaxHP variation feeds 200 into the formula as a FIXED quantity, with the owner unit
			// as the effector.
			float infrationValue = target.Status.MaxHP.PersistentVariation;
			int value = BattleFormulas.Instance.NewHealingValue (
				effector, 
				target,
				infrationValue,
				QuantityTypeSpec.FIXED);

			var type = processData.GetDefaultHitDataType (behaviour);
			BattleFacade.Heal (
				processData, target, behaviour,
				new HitData((float)value, type, HitType.Heal)
			);
		}

		public void OnBeforeStateEnd(
			ISkillBehaviour behaviour,
			CharacterUnit target, 
			IPersistentState state, 
			StateEndReason reason,
			ISkillEffectSet trigger = null)
		{}

		public string DebugDescription {
			get { return ToString (); }
		}
	}
}
