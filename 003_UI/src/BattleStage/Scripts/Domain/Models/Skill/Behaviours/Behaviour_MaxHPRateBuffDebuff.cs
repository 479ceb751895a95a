/*
 * Changes the target's MaxHP by a rate of its basic value for as long as a persistent state lasts.
 * OnTriggered computes the amount, adds it to MaxHP as a persistent variation and stores the
 * OccasionID under ID. OnBeforeStateEnd reads that ID back and removes the variation. A state must
 * be given, because OnTriggered writes to it without a null check.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;


namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_MaxHPRateBuffDebuff : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		public const string JN_RATE = "rate";


		readonly BehaviourPartID _id = BehaviourPartID.New ();

		float _rate;

		public Behaviour_MaxHPRateBuffDebuff () {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		public void Initialize(JSONNode node) {
			var args = node ["arguments"];
			_rate = args [JN_RATE].AsFloat;
		}




		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			// Any earlier part of this type is a duplicate, and the rates are compared through
			// AcceptGreater.
			var earlier = this.FindSame (earlierState);
			if (earlier == null)
				return Skill.Expirators.DuplicationJudgement.Undecidable;

			// 効果量の比較のため、未知の型が渡された場合は実行時エラーにする
			return earlier._rate.AcceptGreater (_rate);
		}


		public void OnBeginState (ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData) {}




		public void OnTriggered (
			ISkillBehaviour behaviour,
			SkillProcessData processData, 
			CharacterUnit target,
			IPersistentState state = null)
		{
			ParameterBase maxHpParameter = GetMaxHPParameter (target);
			float maxHpValue = CalcMaxHPValue (processData, maxHpParameter);
			OccasionID occasionID = maxHpParameter.AddPersistentVariation (behaviour, maxHpValue);
			state.SetValue (ID, occasionID);
		}

		ParameterBase GetMaxHPParameter(CharacterUnit unit) {
			return unit.Status.MaxHP;
		}

		float CalcMaxHPValue (SkillProcessData processData, ParameterBase param) {
			// The base is BasicValue rather than Value, so other variations on MaxHP do not change
			// the amount: a BasicValue of 1000 with a rate of 0.2 adds 200, and a rate of -0.1
			// subtracts 100.
			float value = param.BasicValue * _rate;
			return value;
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
			ParameterBase param = GetMaxHPParameter (target);
			param.RemoveVariation (occasionID);
		}

		public string DebugDescription {
			get { return ToString (); }
		}
	}
}
