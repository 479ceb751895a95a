/*
 * Makes the target inactive while the state lasts. On trigger it sets up the owner existence
 * synchroniser and hooks IsInactivity to report true. It also marks the active skill selection
 * inactive under the effect set's InstanceID. Both registrations are combined into one
 * CompositeDisposable stored under ID, so OnBeforeStateEnd lifts both with a single Dispose.
 */
using System;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using UniRx;
using BattleStage.Scripts.Hookable;
using SimpleJSON;


namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
	[DebuggerDisplay("{DebugDescription}")]
	public class Behaviour_Inactivity : ISkillBehaviourPart , IJsonInitializable, IDebugDescriptable {
		readonly BehaviourPartID _id = BehaviourPartID.New ();

		public Behaviour_Inactivity () {}

		public BehaviourPartID ID {
			get { return _id; }
		}

		public void Initialize(JSONNode node) {
			var args = node ["arguments"];
		}




		public Skill.Expirators.DuplicationJudgement JudgeDuplication (IPersistentState earlierState, SkillEffectSet newEffect)
		{
			// The judgement is always KeepPrevious, whatever the states hold.
			return Skill.Expirators.DuplicationJudgement.KeepPrevious;
		}




		public void OnBeginState (ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData) {}




		public void OnTriggered (
			ISkillBehaviour behaviour,
			SkillProcessData processData, 
			CharacterUnit targetUnit,
			IPersistentState state = null)
		{
			OwnerExistenceSyncronizer.CreateWithDefaultCallbacksIfNecessary (this, behaviour, targetUnit, state, processData);

			IDisposable disposable_IsInactivity =
				targetUnit.Status.IsInactivity.HookAfter(
					processData.EffectSet,
					( ev ) => { ev.OverwriteResult(true); }
				);

			// The returned IDisposable is the only handle for undoing this mark, so it has to go
			// into the composite below.
			IDisposable disposable_ActiveState = 
				targetUnit.Status.SelectActiveSkillState.Inactive (processData.EffectSet.InstanceID);
			
			var disposable = new CompositeDisposable (
				disposable_IsInactivity,
				disposable_ActiveState);
			
			// Stored as IDisposable so that OnBeforeStateEnd can read it back with
			// GetValue<IDisposable>.
			state.SetValue<IDisposable> (ID, disposable);
		}




		public void OnBeforeStateEnd(
			ISkillBehaviour behaviour,
			CharacterUnit target, 
			IPersistentState state, 
			StateEndReason reason,
			ISkillEffectSet trigger = null)
		{
			var hook = state.GetValue<IDisposable>(ID);
			if (hook == null)
				return;
			hook.Dispose ();
		}

		public string DebugDescription {
			get { return ToString (); }
		}
	}
}
