using UnityEngine;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Utils;
using UniRx;
using Vexe.Runtime.Extensions;
using Debug = UnityEngine.Debug;

/// <summary>
/// Chooses the active skill only from the player's reservation and computes Result at construction;
/// unlike AutoSkillSelector, it has no lottery. A non-basic skill must be ready and the unit, never
/// an enemy, must have a reservation. The reserved slot's skill must also be ready and no blocking
/// effect may be present. In every other case the basic skill is used. When a blocking effect alone
/// stops a ready reserved skill, that skill is recorded in SelectionFailedSkillBySeal.
/// </summary>
public class SkillSelector
{
	private readonly CharacterUnit _operatorUnit;

	public SkillSelector(CharacterUnit operatorUnit)
	{
		_operatorUnit = operatorUnit;
		this.SelectionFailedSkillBySeal = null;
		this.Result = this.Select();
	}

	private CharacterSkills _skills
	{
		get { return this._operatorUnit.CharacterSkills; }
	}
	
	private bool HasAnyReadyNonBasicActiveSkill
	{
		get
		{
			return this._skills.HasAnyReadyNonBasicActiveSkill;
		}
	}

	private bool HasReservedActiveskill
	{
		get
		{
			return !this._operatorUnit.IsEnemy && BattleController.Instance.InputController.HasReservedActiveskill(this._operatorUnit);
		}
	}

	private bool HasNoBlockingEffects
	{
		get
		{
			return this._operatorUnit.Status.SelectActiveSkillState.HasNoBlockingEffects;
		}
	}

	/// <summary>
	/// 最初にプレイヤーによるスキル操作で選択された番号によって対応したスキルを返す
	/// </summary>
	private ActiveSkill FirstSelectSkill
	{
		get
		{
			// Skill1 and Skill2 map to the unit's two active skills; any other slot leaves the
			// result null.
			SkillSlotIndex skillSlot = BattleController.Instance.InputController.FirstSelectIndex(this._operatorUnit);
			ActiveSkill result = null;
			switch (skillSlot)
			{
				case SkillSlotIndex.Skill1:
					result = this._skills.ActiveSkill1;
					break;
				case SkillSlotIndex.Skill2:
					result = this._skills.ActiveSkill2;
					break;
			}
			return result;
		}
	}

	/// <summary>
	/// 決定した結果。こちらを参照してください。
	/// </summary>
	public ActiveSkill Result {get;private set;}
	/// <summary>
	/// 封印によって使われなかったスキル。
	/// </summary>
	public ActiveSkill SelectionFailedSkillBySeal { get; private set; }

	private ActiveSkill Select()
	{
		if (!this.HasAnyReadyNonBasicActiveSkill || !this.HasReservedActiveskill)
		{
			return this._skills.BasicSkill;
		}

		// A reserved skill that is not ready falls back to the basic skill without being recorded
		// as a seal failure.
		if (this.FirstSelectSkill.ReadyToUse == false)
		{
			return this._skills.BasicSkill;
		}

		// The seal check comes after the readiness check, so only a ready reserved skill blocked
		// by an effect is recorded as failed by seal.
		if (!this.HasNoBlockingEffects)
		{
			SelectionFailedSkillBySeal = this.FirstSelectSkill;
			
			return this._skills.BasicSkill;
		}
		
		return this.FirstSelectSkill;
	}
}
