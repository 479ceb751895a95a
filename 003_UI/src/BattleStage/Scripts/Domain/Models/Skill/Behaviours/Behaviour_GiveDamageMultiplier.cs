/*
 * Raises or lowers the target's ChangeAttackRatio by a fixed quantity. OnTriggered first sets up
 * the owner existence synchroniser and then adds the quantity. When the state is null or a
 * TemporalState, it adds a temporal variation; otherwise it adds a persistent variation and stores
 * its OccasionID under ID. OnBeforeStateEnd uses that OccasionID to remove the persistent
 * variation, while the temporal path stores nothing.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;


namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_GiveDamageMultiplier : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		public const string JN_QUANTITY = "quantity";


		/// <summary>
		/// Key for the OccasionID kept in the persistent state.
		/// </summary>
		readonly BehaviourPartID _id = BehaviourPartID.New ();
		float _quantity;

		public Behaviour_GiveDamageMultiplier () {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		public void Initialize(JSONNode node) {
			var args = node ["arguments"];
			_quantity = args [JN_QUANTITY].AsFloat;
		}




		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			// Any earlier part of this type is a duplicate, and the quantities decide the outcome
			// through AcceptGreater.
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
			OwnerExistenceSyncronizer.CreateWithDefaultCallbacksIfNecessary (this, behaviour, target, state, processData);

			var targets = processData.TargetUnits;

			// Only the persistent branch records an OccasionID, so only that branch can be undone
			// by OnBeforeStateEnd.
			if (state == null || state is TemporalState) {
				ProcessForUnitTemporal (behaviour, processData, target);
			}else {
				OccasionID occasionID = 
					ProcessForUnitParsistent (behaviour, processData, target);
				state.SetValue (ID, occasionID);
			}
		}

		void ProcessForUnitTemporal (ISkillBehaviour behaviour, SkillProcessData processData , CharacterUnit target) {
			target.Status.ChangeAttackRatio.AddTemporalVariation (behaviour, _quantity);
		}

		OccasionID ProcessForUnitParsistent (ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target) {
			return target.Status.ChangeAttackRatio.AddPersistentVariation (behaviour, _quantity);
		}

		public void OnBeforeStateEnd(
			ISkillBehaviour behaviour,
			CharacterUnit target, 
			IPersistentState state, 
			StateEndReason reason,
			ISkillEffectSet trigger = null)
		{
			var occasionID = state.GetValue<OccasionID> (ID);
			// Returns early when no OccasionID is found, leaving ChangeAttackRatio unchanged.
			if (occasionID == null)
				return;
			target.Status.ChangeAttackRatio.RemoveVariation (occasionID);
		}

		public string DebugDescription {
			get { return ToString (); }
		}
	}
}
