/*
 * Deals a fixed amount of damage to the target each time it is triggered. OnTriggered asks the
 * state whether the effect set belongs to the current turn and chooses temporal or persistent
 * damage from the answer. In both cases it wraps the quantity in HitData with the default hit type
 * for this behaviour. Nothing is stored, so ending the state undoes nothing.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_FixedDamage : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		public const string JN_QUANTITY = "quantity";


		readonly BehaviourPartID _id = BehaviourPartID.New ();
		float _quantity;

		public Behaviour_FixedDamage () {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		public void Initialize(JSONNode node) {
			var args = node ["arguments"];
			_quantity = args [JN_QUANTITY].AsFloat;
		}




		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			// With no predicate, any earlier part of this type in the state counts as a duplicate,
			// and the quantities are compared.
			var earlier = this.FindSame (earlierState);
			if (earlier == null)
				return Skill.Expirators.DuplicationJudgement.Undecidable;

			// 効果量の比較のため、未知の型が渡された場合は実行時エラーにする
			return earlier._quantity.AcceptGreater (_quantity);
		}




		public void OnBeginState (ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData) {}




		public void OnTriggered (
			ISkillBehaviour behaviour,
			SkillProcessData processData,
			CharacterUnit target,
			IPersistentState state = null)
		{
			// state is used below without a null check, so a non-null state is required here.
			var type = processData.GetDefaultHitDataType (behaviour);

			// ISkillEffectSetが実行されたターン内でないかぎり、継続ダメージとして扱う
			if (state.IsTemporalEffectOfCurrentTurn (processData.EffectSet)) {
				BattleFacade.GiveTemporalDamage (
					processData, target, behaviour,
					new[]{ new HitData (_quantity, type, Domain.InWaveAction.HitType.Normal) });
			}
			else {
				BattleFacade.GivePersistentDamage (
					processData, target, behaviour,
					new HitData (_quantity, type, Domain.InWaveAction.HitType.Normal));
			}
		}

		/// <summary>
		/// Damage already dealt is not reverted when the state ends.
		/// </summary>
		public void OnBeforeStateEnd (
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
