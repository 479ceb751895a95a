/*
 * Adds hate to the target, using BattleFormulas.NewHateValue to turn the configured quantity into
 * the actual variation. A null or TemporalState state gives a one-off temporal variation. Any
 * other state gets a persistent variation whose OccasionID is stored under ID. OnBeforeStateEnd
 * removes that variation by its OccasionID, so hate added on the persistent path is taken back
 * when the state ends.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_Hate : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		public const string JN_QUANTITY = "quantity";


		readonly BehaviourPartID _id = BehaviourPartID.New ();
		float _quantity;

		public Behaviour_Hate () {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		public void Initialize(JSONNode node) {
			var args = node ["arguments"];
			_quantity = args [JN_QUANTITY].AsFloat;
		}




		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			// Any earlier part of this type counts as a duplicate; the raw quantities are
			// compared, before the formula is applied.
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
			// Both branches add the formula result only.
			if (state == null || state is TemporalState) {
				var variation = BattleFormulas.Instance.NewHateValue (target, _quantity);
				target.Status.Hate.AddTemporalVariation (behaviour, variation);
			} else {
				// The value passed in is computed once, at trigger time, from the target as it is
				// at that moment.
				var variation = BattleFormulas.Instance.NewHateValue (target, _quantity);
				var occasionID = target.Status.Hate.AddPersistentVariation (behaviour, variation);
				state.SetValue (ID, occasionID);
			}
		}

		public void OnBeforeStateEnd(
			ISkillBehaviour behaviour,
			CharacterUnit target, 
			IPersistentState state, 
			StateEndReason reason,
			ISkillEffectSet trigger = null)
		{
			var occasionID = state.GetValue<OccasionID> (ID);
			// The temporal path stores no OccasionID; when none is found, the method returns
			// without removing anything.
			if (occasionID == null)
				return;
			target.Status.Hate.RemoveVariation (occasionID);
		}

		public string DebugDescription {
			get { return ToString (); }
		}
	}
}
