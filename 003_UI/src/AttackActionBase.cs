/*
 * Runs one attacking unit's turn and records what the animation will need to replay it. Process
 * selects the operator's basic skill, which builds the skill invoker, then picks targets and
 * applies the skill's effects through that invoker. Between these steps it takes model snapshots
 * at fixed timings and fires begin and end events. It then settles extra statuses and unit states.
 * The owning loop then calls OnPrepareDropItem, BuildAnimation and OnCompleted, which read the
 * process data and snapshots gathered here. Subclasses supply the action name and phase type, and
 * the phase type decides whether burst rules apply.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Timeline;
using BattleStage.Scripts.Debug;
using Vexe.Runtime.Extensions;

public abstract class AttackActionBase : ActionBase
{
    /// <summary>
    /// Assigned only by the SelectedActiveSkill setter, so _targetUnits, OnPrepareDropItem,
    /// SelectTarget and ProcessEffectSets all need a skill to have been selected first.
    /// </summary>
    protected BattleStage.Scripts.Domain.Models.Skill.ISkillInvoker _skillInvoker;

    /// <summary>
    /// ユーザーが選択したスキル。基本スキル && 必殺スキルどちらか選択の可能性がある
    /// </summary>
    private ActiveSkill _selectedActiveSkill;

    /// <summary>
    /// Set by OnCompleted or AbortBuildAnimation and never cleared again; InWaveAction treats the
    /// action as finished once IsComplete reads true.
    /// </summary>
    private bool _isComplete = false;

    protected abstract string ActionName { get; }

    protected abstract PhaseTask.PhaseTaskType PhaseTaskType { get; }

    public AttackActionBase(CharacterUnit operatorUnit) : base(operatorUnit)
    {
        // Registers this action with the current skill situation as soon as it is built, before
        // Process runs.
        TurnSituation.Current.CurrentSkillSitutation.SetAttackAction(this);
        // Only a player unit acting in a character action phase is recorded as the last operator;
        // enemy actions and other phases leave the statistic untouched.
        if (TurnSituation.Current.Phase.IsCharacterAction() && !operatorUnit.IsEnemy)
        {
            ModelRoot.Instance.Statistics.LastOperator = operatorUnit;
        }
    }

    /// <summary>
    /// Each assignment builds a fresh invoker for the new skill and this operator, so any targets
    /// chosen through the previous invoker are no longer what _targetUnits returns.
    /// </summary>
    public ActiveSkill SelectedActiveSkill { get{ return _selectedActiveSkill; } set { _selectedActiveSkill = value;
                var skill = _selectedActiveSkill.Skill;
                _skillInvoker = new SkillInvoker((SkillMaster)skill, OperatorUnit);
            }
    }

    protected Dictionary<EffectSetInstanceID,List<CharacterUnit>> _targetUnits
    {
        get
        {
            return _skillInvoker.TargetUnits;
        }
    }

    public override bool IsComplete
    {
        get { return _isComplete; }
    }

    /// <summary>
    /// In a burst phase this returns true even for a fallen operator. Process therefore never skips
    /// the skill for a missing operator during a burst.
    /// </summary>
    protected bool OperatorExists()
    {
        //バースト演出が流れているときはスキルを撃つキャラは倒れているので処理をSkipしないようにする。
        return IsBurstPhase() || OperatorUnit.Exists;
    }

    /// <summary>
    /// Mirrors OperatorExists: a burst never counts as inactive, while outside a burst either an
    /// inactivity status or a missing operator stops the effects.
    /// </summary>
    protected bool OperatorIsInactivity()
    {
        return !IsBurstPhase() && (OperatorUnit.Status.IsInactivity.Invoke() || !OperatorUnit.Exists);
    }

    /// <summary>
    /// カットインを使うかどうかを得る
    /// </summary>
    /// <returns>The cutIn use.</returns>
    private bool UseCutIn()
    {
        //バースト演出中は必ず(カットインの演出が終わるまでは）キャラの演出が行われないため、カットを使ってなってはならない
        if (IsBurstPhase())
        {
            return false;
        }
        // Reads the cut-in flag from the avatar's active skill in the same slot as the selected
        // skill.
        return OperatorUnit.ToBattleUnit().Avater.GetActiveSkillByIndex((int)SelectedActiveSkill.SlotIndex).UseCutIn;
    }

    protected virtual bool PrepareSkillForAction()
    {
        // Selection must come first, because the setter it goes through creates the invoker that
        // SelectTarget uses.
        SelectSkill();
        var isSuccess = SelectTarget();
        if (!isSuccess)
        {
            UnityEngine.Debug.Log("<color=red>" + OperatorUnit.MasterData.Name + "がターゲット選択に失敗したため" + ActionName + "不発</color>");
        }
        return isSuccess;
    }

    public override void Process()
    {
        TimelineModel.Instance.FillItems();

        // BeginTurn is taken before the operator check, so an aborted action still has a starting
        // snapshot alongside the BeforeEndTurn one that OnCompleted adds.
        MakeSnapshot(AttackAnimationTiming.BeginTurn);

        if (!OperatorExists())
        {
            UnityEngine.Debug.Log("<color=red>" + OperatorUnit.MasterData.Name + "が戦闘不能なため、" + ActionName + "不発</color>");
            // OnCompleted marks the action complete, so InWaveAction skips building an animation
            // for it.
            OnCompleted();
            return;
        }

        UpdateAllUnitStatus();

        var isSuccess = PrepareSkillForAction();
        if (!isSuccess)
        {
            OnCompleted();
            return;
        }

        if (!IsBurstPhase())
        {
            // Status checks run only outside a burst, matching the burst rule that a fallen
            // operator still fires.
            CheckStatusStep();
        }

        EventCenter.Fire(new Event_UseSkillBegin(OperatorUnit, SelectedActiveSkill, TurnSituation.Current.Phase));

        if (!OperatorIsInactivity())
        {
            ProcessEffectSets();
        }
        else
        {
            // The begin and end events still fire for an inactive operator. The flag makes
            // BuildAnimation play only the interval animation.
            TurnSituation.Current.CurrentSkillSitutation.Inactivated = true;
        }

        MakeSnapshot(AttackAnimationTiming.AfterAction);

        EventCenter.Fire(new Event_UseSkillEnd(OperatorUnit, SelectedActiveSkill, TurnSituation.Current.Phase));

        DoAfterProcess();
    }

    protected virtual void DoAfterProcess()
    {
        // Extra status updates are bracketed by two snapshots so the animation can show the state
        // before and after they take effect.
        MakeSnapshot(AttackAnimationTiming.BeforeExtraStateEffect);

        TurnSituation.Current.UpdateExtraStatusOnPhaseEnd();

        MakeSnapshot(AttackAnimationTiming.AfterExtraStateEffect);

        FixStatusForAllUnits();
    }

    public override void OnPrepareDropItem()
    {
        PrepareDropItemMap(_skillInvoker.EnumAllTargets());
        //派生が飛んだ時点でOnAfterPrepareDropItemが呼ばれなくなるため、ここで派生対策としてのReceiveDamageの物だけ呼び出す
        MakeSnapshot(AttackAnimationTiming.SameDamageKey);
    }

    protected IEnumerable<ISkillProcessData> GetProcessDataList()
    {
        ActiveSkillSituation situation;
        // With no current skill situation this yields an empty sequence, which ProcessEffectSets
        // logs as a failed skill and BuildAnimation turns into an empty result list.
        if(!TurnSituation.TryGetCurrentSkillSituation(out situation))
        {
            return Enumerable.Empty<ISkillProcessData>();
        }
        return situation.SkillProcessDataSet;
    }

    private void ProcessEffectSets()
    {
        _skillInvoker.ProcessEffectSets();
        var processDataList = GetProcessDataList();
        var firstData = processDataList.FirstOrDefault();
        if (firstData == null)
        {
            UnityEngine.Debug.LogErrorFormat("スキル効果不発 Operator={0}, Skill={1}", OperatorUnit.MasterData.Name, _skillInvoker.SkillMaster.Name);
            return;
        }
        // Sums every value's Quantity for each target across all process data; the total is used
        // only for the debug log. Example: two targets with values 30 and 20 log 50.
        var totalDamage = processDataList
            .SelectMany(x => x.TargetUnits.SelectMany(unit=> x.GetValues(unit.UnitID)))
            .Select(d => d.Quantity).Sum();
        DebugLogger.Attack(ActionName, OperatorUnit, processDataList, SelectedActiveSkill, totalDamage);
    }

    protected bool IsBurstPhase()
    {
        return PhaseTaskType == PhaseTask.PhaseTaskType.BURST;
    }

    public override IAnimation BuildAnimation()
    {
        var builder = new AnimationBuilder();

        // An inactive operator gets the interval-phase animation built from this action's own
        // snapshots instead of a skill animation.
        if (TurnSituation.Current.CurrentSkillSitutation.Inactivated)
        {
            return new IntervalPhaseProcessor()
                .BuildAnimation(_modelSnapshots);
        }

        var actionData = new AnimationActionData(IsFinalWave);

        var skillEffectResultDataList = GetProcessDataList()
            .Select(SkillEffectResultData.FromISkillProcessData)
            .ToList();

        var targetUnits = skillEffectResultDataList
            .SelectMany(x => x.TargetUnits)
            .Distinct()
            .ToList();
        var skillRenderData = new AnimationEffectTargetData(
            OperatorUnit.ToBattleUnit(),
            targetUnits,
            DropItemMap);

        IPhaseSituation phaseSituation;
        if (TurnSituation.TryGetCurrentPhaseSituation(out phaseSituation))
        {
            // Extra phase data is added after targetUnits was computed, so its targets appear in
            // the result list but not in the render target data.
            skillEffectResultDataList.AddRange(phaseSituation.ExtraSkillProcessDataSet
                .Select(SkillEffectResultData.FromISkillProcessData));
        }
        
        var skill = SelectedActiveSkill.Skill;
        
        var skillData = new AnimationSkillActionData(
            skill.ID,
            SelectedActiveSkill.SlotIndex,
            skillEffectResultDataList,
            0,
            PhaseTaskType);
        var useCutIn = UseCutIn();

        var cutinData = new AnimationCutinData(useCutIn,
                                               SelectedActiveSkill.Skill.Name,
                                               SelectedActiveSkill.Skill.Element,
                                               OperatorUnit.UnitID);

        var request = new AnimationRequestData(skillRenderData, actionData, cutinData, skillData, _modelSnapshots);
        return builder.Build(request);
    }

    protected virtual void AbortBuildAnimation()
    {
        // Unlike OnCompleted, no BeforeEndTurn snapshot is taken here.
        _isComplete = true;
    }

    public override void OnCompleted()
    {
        MakeSnapshot(AttackAnimationTiming.BeforeEndTurn);
        _isComplete = true;
    }
    
    protected void UpdateAllUnitStatus()
    {
        var controller = BattleController.Instance;
        controller.PlayerPartyController.GetBattleUnits().Foreach(x => x.UpdateUnitStatusIcon());
        controller.EnemyPartyController.GetBattleUnits().Foreach(x => x.UpdateUnitStatusIcon());
    }

    private void SelectSkill()
    {
        // This base version always uses the basic skill; going through the property rebuilds the
        // invoker.
        SelectedActiveSkill = OperatorUnit.CharacterSkills.BasicSkill;
    }

    protected virtual bool SelectTarget()
    {
        return _skillInvoker.SelectTarget();
    }
}
