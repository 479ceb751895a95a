/*
 * Builds the animation for an interval phase, or for an action whose operator was inactive, from
 * the current phase's extra process data and the model snapshots. When run on its own, it gathers
 * the phase's events into one snapshot at BeforeEndTurn, plays the animation and returns its
 * progress. When there is nothing to show it returns a stream that emits once and completes, so
 * callers can always subscribe.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Core;
using UniRx;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Controller;
using Vexe.Runtime.Extensions;
public class IntervalPhaseProcessor
{

    public IObservable<UniRx.Unit> BuildAndRunAnimation()
    {
        var animation = BuildAnimation(CreateSnapshotMap());
        if (animation == null)
        {
            return Observable.ReturnUnit();
        }
        animation.Play();
        return animation.Progress;
    }

    public IAnimation BuildAnimation(Dictionary<AttackAnimationTiming, ModelsSnapshot> snapshotDictionary)
    {
        IPhaseSituation phaseSituation;
        if (!TurnSituation.TryGetCurrentPhaseSituation(out phaseSituation))
        {
            return null;
        }
        // A null map counts as having no events. So does a map whose non-null snapshots all have
        // null or empty event lists, because All is true over an empty sequence.
        var hasNoEvent = snapshotDictionary == null ||
            snapshotDictionary.Values
                .Where(x => x != null)
                .All(x => x.DomainEvents.IsNullOrEmpty());
        // An animation is built if either extra data or some event exists; only when both are
        // absent does this return null.
        if (!phaseSituation.HasExtraData && hasNoEvent)
        {
            return null;
        }

        var skillEffectResultDataList = new List<SkillEffectResultData>();
        skillEffectResultDataList.AddRange(phaseSituation.ExtraSkillProcessDataSet
            .Select(SkillEffectResultData.FromISkillProcessData));
        // Only the phase's extra process data feeds this animation; no operator or selected skill
        // is involved.
        var skillData = new AnimationSkillActionData(
            skillEffectResultDataList,
            0,
            PhaseTask.PhaseTaskType.INTERVAL);

        var builder = new AnimationBuilder();
        return builder.BuildInactive(skillData, snapshotDictionary);
    }

    private Dictionary<AttackAnimationTiming, ModelsSnapshot> CreateSnapshotMap()
    {
        IPhaseSituation phaseSituation;
        if (!TurnSituation.TryGetCurrentPhaseSituation(out phaseSituation))
        {
            // With no phase situation the map is empty, and BuildAnimation then returns null.
            return new Dictionary<AttackAnimationTiming, ModelsSnapshot>();
        }
        var events = phaseSituation.HarvestEvents();
		var snapshot = ModelsSnapshot.Create(
			BattleController.Instance.Type == Program.Scripts.Domains.Battle.BattleType.PvP,
			false
        );
        snapshot.DomainEvents.AddRange(events);
        // All harvested events go into a single BeforeEndTurn snapshot.
        return new Dictionary<AttackAnimationTiming, ModelsSnapshot> { { AttackAnimationTiming.BeforeEndTurn, snapshot } };
    }
}
