/*
 * Chooses the active skill a unit uses, computing it once in the constructor and exposing it
 * through Result. The basic skill is chosen when no non-basic skill is ready or a blocking effect
 * is present. Otherwise a player's reserved skill wins. Failing that, every ready non-basic skill
 * is evaluated against the current turn situation and grouped by priority, and one is drawn by a
 * weighted lottery from the first non-empty group. Only the lottery path tells the unit whether
 * the basic skill was used.
 */
using System.Linq;
using System.Collections.Generic;
using Assets.BattleStage.Scripts.Utils;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using UniRx;
using Vexe.Runtime.Extensions;

public class AutoSkillSelector
{
	public const float BasicSkillAdjustValueByParty = 10f;
	public const float BasicSkillAdjustValueByAvatar = 0.1f;

	//オート仕様にするかと思ってスキルじゃなく、キャラで保持しておく。
	private CharacterUnit _operatorUnit;
	
	public AutoSkillSelector(CharacterUnit operatorUnit)
	{
		_operatorUnit = operatorUnit;
		// The seal record is cleared before Select runs, because Select may set it while deciding.
		this.SelectionFailedSkillBySeal = null;
		// Selection happens once, here, so Result reflects the unit's state at construction time.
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
			// Enemies never have a reservation; for player units the reservation is looked up in
			// the input controller.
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

	private ActiveSkill FirstSelectSkill
	{
		get
		{
			// Only Skill1 and Skill2 map to a skill; any other slot index yields null.
			switch (BattleController.Instance.InputController.FirstSelectIndex(this._operatorUnit))
			{
				case SkillSlotIndex.Skill1:
					return this._skills.ActiveSkill1;
				case SkillSlotIndex.Skill2:
					return this._skills.ActiveSkill2;
			}
			return null;
		}
	}
	
	/// <summary>
	/// This order decides which group the lottery draws from: Highest is tried before Normal. It
	/// also fixes the keys of the dictionary built in PrepareResultStore.
	/// </summary>
	readonly static SkillSelectionPriority[] _selectionPriorities = new SkillSelectionPriority[]
	{
		SkillSelectionPriority.Highest,
		SkillSelectionPriority.Normal,
	};
	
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
		// Either no non-basic skill is ready or a blocking effect is present, so the basic skill
		// is the only option.
		if(!this.HasAnyReadyNonBasicActiveSkill || !this.HasNoBlockingEffects)
		{
			BattleLogger.Log.Info(() => { return "スキル選択：他に使えるものがないので通常攻撃を選択"; }, this._skills.BasicSkill);
			return this._skills.BasicSkill;
		}
		
		if (this.HasReservedActiveskill)
		{
			if (!this.FirstSelectSkill.ReadyToUse)
			{
				BattleLogger.Log.Info(() => { return "スキル選択：予約スキルがリキャスト中なので通常攻撃を選択"; }, this._skills.BasicSkill);
				return this._skills.BasicSkill;
			}
			// 封印是否を FirstSelectSkill.ReadyToUse より後に判定するように。
			if (!this.HasNoBlockingEffects)
			{
				BattleLogger.Log.Info(() => { return "スキル選択：スキル封印されてるので通常攻撃を選択"; }, this._skills.BasicSkill);
				this.SelectionFailedSkillBySeal = this.FirstSelectSkill;
				return this._skills.BasicSkill;
			}
				
			BattleLogger.Log.Info(() => { return "スキル選択：ボタン予約されてたので選択"; }, this.FirstSelectSkill);
			return this.FirstSelectSkill;
		}
		
		// With no reservation, ready skills are scored and bucketed by priority before the draw.
		var evaluations = this.PrepareResultStore();

		var result = this.DoLottery(evaluations);

		BattleLogger.Log.Info(() => { return "スキル選択：抽選により選択"; }, result);
		
		// The basic-skill usage count is reported only for lottery results; the earlier returns
		// skip both notifications.
		if (result.IsBasicSkill)
		{
			this._operatorUnit.NotifyCountOfUseBasicSkill();
		}
		else
		{
			this._operatorUnit.NotifyNotUsedBasicSkill();
		}
		
		return result;
	}

	private Dictionary<SkillSelectionPriority, List<Tuple<ActiveSkill, float>>> PrepareResultStore()
	{
		// Creates one empty list per priority in _selectionPriorities; an evaluation whose
		// priority is not among these keys has no list to go into.
		var evaluations = _selectionPriorities.ToDictionary(x => x, x => new List<Tuple<ActiveSkill, float>>());

		this._skills.NonBasicUsableActiveSkills.Where(x => x.ReadyToUse).Foreach(x => {
			
			var evaluated = x.Skill.EvaluatorAggregate.Evaluate(TurnSituation.Current);
			
			// 評価で非マッチになると評価値は 0 になる。
			if (ReferenceEquals(evaluated, EvaluationResult.NotMatch))
			{
				return;
			}
			
			// The skill is stored with its evaluated weight, which later becomes its lottery
			// weight.
			evaluations[evaluated.Priority].Add(new Tuple<ActiveSkill, float>(x, evaluated.Weight));
		});
		
		return evaluations;
	}
	
	private ActiveSkill DoLottery(Dictionary<SkillSelectionPriority, List<Tuple<ActiveSkill, float>>> evaluationResults)
	{
		// FirstOrDefault gives null when every group is empty, which the check below treats the
		// same as an empty list.
		var selected = _selectionPriorities.Select(x => evaluationResults[x]).FirstOrDefault(l => l.Count > 0);
		
		// 誰も発動可能なスキルがなかった場合は、通常攻撃
		if (selected.IsNullOrEmpty())
		{
			return this._skills.BasicSkill;
		}
		
		// Weights keep the list's order, so the index returned by the lottery maps straight back
		// to a tuple in selected.
		var weights = selected.Select(x => x.Item2).ToArray();
		
		var lottery = BattleHelper.ExecModelLottery(weights);
		
		return selected[lottery].Item1;
	}
}
