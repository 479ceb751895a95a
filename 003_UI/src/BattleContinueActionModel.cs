/*
 * Performs a battle continue. ContinueAction decrements the quest's remaining continue count when
 * it is positive, ends the current turn immediately and revives every player unit. It then resets
 * the formation, the persistent states, the active-skill input group and the timeline, and finally
 * restarts auto skills. BuildAndPlayAnimation plays one revive animation per party unit and calls
 * the WaveController's ContinueFinish once all of their progress streams have produced a value.
 * The constructor stores maxContinueCount as NowContinueCount, which nothing here changes
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using UnityEngine;
using UniRx;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Utils;
using Program.Scripts.Domains.Battle;
using Vexe.Runtime.Extensions;
public class BattleContinueActionModel
{
	public const string ContinueKey = "ContinueNowCount";
	private WaveController _waveController;
	private int _nowContinueCount;

	public BattleContinueActionModel(int maxContinueCount, WaveController waveController)
	{
		_waveController = waveController;
		_nowContinueCount = maxContinueCount;
	}

	public int NowContinueCount
	{
		get { return _nowContinueCount; }
	}

	/// <summary>
	/// 状態異常はリフレッシュ。
	/// </summary>
	public void ContinueAction()
	{
		// The guard keeps the remaining continue count from going below zero.
		if(BattleStage.Scripts.Controller.BattleController.Instance.QuestBattleData.CanContinueCount > 0)
			BattleStage.Scripts.Controller.BattleController.Instance.QuestBattleData.CanContinueCount--;

		TurnSituation.Current.EndImmediatly();

		ModelRoot.Instance.PlayerParty.GetAllUnits().Foreach(x => x.ReviveOnContinue());

		BattleController.Instance.PlayerPartyController.ResetFormation(PartyController.FormationSpec.NORMAL);
		ModelRoot.Instance.PlayerParty.PersistentStates.ResetOnContinue();
		BattleController.Instance.InputController.ResetActiveSkillGroup();
		ModelRoot.Instance.Timeline.ResetOnContinue();
		
		ModelRoot.Instance.PlayerParty.RestartAutoSkills();
	}

	public void BuildAndPlayAnimation()
	{
		var partyController = BattleController.Instance.PlayerPartyController;
		// One randomly picked unit plays the continue voice for the whole party.
		var randomBattleUnitForVoise =
			BattleHelper.RandomForView(partyController.GetBattleUnits());

		randomBattleUnitForVoise.VoicePlayer.Play(VoiceType.ContinueRevive);
		
		List<IAnimation> animations = new List<IAnimation>();

		// The first effect set of the full-revive skill is reused for every unit's animation.
		var reviveEffect = SkillMasterFactory.FullReviveSkill.EffectSets.First();

		foreach (var battleUnit in partyController.GetBattleUnits())
		{
			// Each unit gets its own process data, and that unit is its only target.
			var skillProcessData = SkillProcessData.CreateNew(BattleStage.Scripts.Domain.BattleUnit.Element.NORMAL, reviveEffect,
				battleUnit.Character);
			skillProcessData.TargetUnits = new List<CharacterUnit> { battleUnit.Character };
			var reviveEffectResult = new List<SkillEffectResultData>
				{
					new SkillEffectResultData(skillProcessData, HitType.Resurrection),
				};

			var effectTargetData = new AnimationEffectTargetData(battleUnit, battleUnit.gameObject.transform.position);
			var actionData = new AnimationActionData(false);
			// Wraps a single Resurrection hit result under the SKILL phase type.
			var skillData = new AnimationSkillActionData(reviveEffectResult, 0, PhaseTask.PhaseTaskType.SKILL);
			// A fresh non-PvP snapshot is created for each unit and tagged with the BeforeEndTurn
			// timing.
			var beforeOrAfterModelSnapshots =
				new Dictionary<AttackAnimationTiming, ModelsSnapshot>
				{
					{ AttackAnimationTiming.BeforeEndTurn, ModelsSnapshot.Create(isPvP: false)}
				};

			var requestData = new AnimationRequestData(
				AvatarMotionType.Continue,
				effectTargetData,
				actionData,
				skillData,
				beforeOrAfterModelSnapshots);

			var animationBuilder = new AnimationBuilder();

			animations.Add(animationBuilder.Build(requestData));
		}

		// WhenAll waits for every animation's progress, so ContinueFinish runs once, after the
		// last animation reports. It is subscribed before any Play call.
		Observable.WhenAll(animations.Select(animation => animation.Progress.AsObservable())).Subscribe(_ =>
		{
			_waveController.ContinueFinish();
		});

		foreach (var animation in animations)
		{
			animation.Play();
		}
	}
}
