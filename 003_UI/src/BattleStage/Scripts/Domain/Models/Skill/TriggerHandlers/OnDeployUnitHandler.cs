/*
 * Fires on each Event_UnitDeployed for processor.Target, compared by UnitID at event time; when
 * includeJoinSubUnit is false, deployments flagged JoinSubUnit are ignored.
 */
using BattleStage.Scripts.Domain.Models.Events;
using UniRx;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    public class OnDeployUnitHandler : HandlerBase
    {
        public OnDeployUnitHandler(SkillBehaviourProcessor processor, bool includeJoinSubUnit) : base(processor)
        {
            if (includeJoinSubUnit) ObserveEvent<Event_UnitDeployed>(x => x.TargetUnit.UnitID == processor.Target.UnitID);
            else ObserveEvent<Event_UnitDeployed>(x => x.TargetUnit.UnitID == processor.Target.UnitID && !x.JoinSubUnit);
        }
    }
}
