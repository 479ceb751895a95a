/*
 * Subscribes a skill handler to skill-use events in which the processor's own target is the acting
 * unit and the battle phase passes the given filter.
 */
using System;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    /// <summary>
    /// 自分が関わる行動イベントを受け取るハンドラ
    /// </summary>
    public class OnTargetActionHandler : HandlerBase
    {
        public OnTargetActionHandler(SkillBehaviourProcessor processor, bool beforeAction, Func<BattlePhase, bool> filter)
            : base(processor)
        {
            // beforeAction picks the begin event, otherwise the end event; processor.Target is
            // read each time an event arrives.
            if (beforeAction)
            {
                ObserveEvent<Event_UseSkillBegin>(x => x.OperatorUnit == processor.Target && filter(x.Phase));
            }
            else
            {
                ObserveEvent<Event_UseSkillEnd>(x => x.OperatorUnit == processor.Target && filter(x.Phase));
            }
        }
    }
}
