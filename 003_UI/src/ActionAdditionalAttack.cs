/*
 * Defines the additional-attack action as an AttackActionBase subclass that supplies only its
 * display name and the ADDITIONALATTACK phase task type. The attack steps themselves come from the
 * base class, which receives the operating unit.
 */
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Utils;

using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models.Skill;

using UnityEngine;
using BattleStage.Scripts.Domain.AnimationBuilder;

/// <summary>
/// 追加攻撃
/// </summary>
public class ActionAdditionalAttack : AttackActionBase
{
	public ActionAdditionalAttack(CharacterUnit operatorUnit) : base(operatorUnit)
	{
	}

	protected override string ActionName
	{
		get { return "追加攻撃"; }
	}

	protected override PhaseTask.PhaseTaskType PhaseTaskType
	{
		get { return PhaseTask.PhaseTaskType.ADDITIONALATTACK;}
	}
}
