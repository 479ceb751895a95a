/*
 * Adds a fixed amount to one configured status parameter for as long as a persistent state lasts.
 * Initialize reads the amount and the parameter name and resolves the parameter accessor.
 * OnTriggered adds a persistent variation and stores its OccasionID in the state under ID, and
 * OnBeforeStateEnd reads that ID back to remove exactly that variation. The owner existence
 * synchroniser is also set up on trigger.
 */
using System;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_FixedBuffDebuff : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		public const string JN_QUANTITY = "quantity";
		public const string JN_PARAMETER = "parameter";


		readonly BehaviourPartID _id = BehaviourPartID.New ();

		float _quantity;
		UnitStatusParameterType _statusType;
		Func<CharacterUnit,ParameterBase> _parameterPicker;

		public Behaviour_FixedBuffDebuff () {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		/// <summary>
		/// Enum.Parse throws when "parameter" names no UnitStatusParameterType member, so a bad
		/// entry fails in Initialize.
		/// </summary>
		public void Initialize(JSONNode node) {
			var args = node ["arguments"];
			_quantity = args [JN_QUANTITY].AsFloat;

			_statusType =
				(UnitStatusParameterType)Enum.Parse (typeof(UnitStatusParameterType), args [JN_PARAMETER].Value);
			_parameterPicker = _statusType.GetParameterPicker();
		}




		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			// Duplicates are only earlier parts on the same parameter; their quantities are
			// compared with AcceptGreater.
			var earlier = this.FindSame (earlierState, x => x._statusType == _statusType);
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
			var param = GetParameter (target);
			// state is dereferenced without a check, so this part needs a non-null state; the
			// stored OccasionID is the only handle for undoing this variation.
			var occasionID = param.AddPersistentVariation (behaviour, _quantity);
			state.SetValue (ID,  occasionID);
			OwnerExistenceSyncronizer.CreateWithDefaultCallbacksIfNecessary (this, behaviour, target, state, processData);
		}

		ParameterBase GetParameter(CharacterUnit unit) {
			return _parameterPicker(unit);
		}





		public void OnBeforeStateEnd(
			ISkillBehaviour behaviour,
			CharacterUnit target,
			IPersistentState state, 
			StateEndReason reason,
			ISkillEffectSet trigger = null)
		{
			var occasionID = state.GetValue<OccasionID> (ID);
			if (occasionID == null)
				return;
			var param = GetParameter (target);
			param.RemoveVariation(occasionID);
		}

		public string DebugDescription {
			get { return ToString (); }
		}
	}
}
