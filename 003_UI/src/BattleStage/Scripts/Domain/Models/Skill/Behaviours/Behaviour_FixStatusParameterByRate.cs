/*
 * Changes one status parameter of a unit to its current value times a configured rate, either once
 * as a temporal variation or for as long as a persistent state lasts. Initialize must run first,
 * because it sets the rate, the parameter type and the accessor that every later call uses.
 * OnTriggered picks the path from the state it is given. On the persistent path, a hook is kept in
 * that state under ID, and OnBeforeStateEnd disposes it to lift the effect.
 */
using System;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using BattleStage.Scripts.Hookable;
using UniRx;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_FixStatusParameterByRate : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		public const string JN_RATE = "rate";
		public const string JN_PARAMETER = "parameter";


		/// <summary>
		/// Per-instance key under which the hook is written to and read back from the persistent
		/// state.
		/// </summary>
		readonly BehaviourPartID _id = BehaviourPartID.New ();

		float _rate;
		UnitStatusParameterType _statusType;
		Func<CharacterUnit,ParameterBase> _parameterPicker;


		public Behaviour_FixStatusParameterByRate () {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		/// <summary>
		/// Reads rate and parameter from the "arguments" object; Enum.Parse throws if the parameter
		/// name matches no UnitStatusParameterType member, so a bad entry fails here.
		/// </summary>
		public void Initialize(JSONNode node) {
			var args = node ["arguments"];
			_rate = args [JN_RATE].AsFloat;

			_statusType =
				(UnitStatusParameterType)Enum.Parse (typeof(UnitStatusParameterType), args [JN_PARAMETER].Value);

			_parameterPicker = _statusType.GetParameterPicker();
		}




		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			// Only an earlier part that targets the same parameter type counts as a duplicate; the
			// two rates are then compared through AcceptGreater.
			var earlier = this.FindSame (earlierState, x => x._statusType == _statusType);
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
			// A null or TemporalState state takes the one-off path, which stores nothing in the
			// state; any other state gets a hook stored under ID.
			if (state == null || state is TemporalState) {
				ProcessForUnitTemporal (behaviour, target);
			}else {
				SetHookForUnit(processData.EffectSet, state, target);
			}
		}



		void ProcessForUnitTemporal (ISkillBehaviour behaviour, CharacterUnit target) {
			var param = _parameterPicker(target);
			var initial = param.Value;
			// The variation is added on top of the current value, so it is the difference that
			// brings the value to current times rate: rate 0.5 on 100 gives 50.
			var variationValue = initial * _rate - initial;

			param.AddTemporalVariation (behaviour, variationValue);
		}



		void SetHookForUnit (
			ISkillEffectSet effectSet,
			IPersistentState state, 
			CharacterUnit target)
		{
			var param = _parameterPicker(target);
			var initial = param.Value;
			// The target value is computed once, here: with a value of 200 and a rate of 1.5 the
			// hook always reports 300, even if the parameter changes later while the state lasts.
			var quantity = initial * _rate;

			var hook = param.CalcValue.HookAfter (
				effectSet,
				(ev) => { 
					ev.OverwriteResult(quantity);
				});
			state.SetValue<IDisposable>(ID, hook);
		}


		public void OnBeforeStateEnd(
			ISkillBehaviour behaviour,
			CharacterUnit target,
			IPersistentState state, 
			StateEndReason reason,
			ISkillEffectSet trigger = null)
		{
			// When no hook is found, nothing is disposed and the call does nothing.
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
