using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Events;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    [DebuggerDisplay("{DebugDescription}")]
    public partial class Factory_OnUseHandler : ISkillTriggerHandlerFactory
    {
        /// <summary>
        /// Initialize ignores its node; this factory has no arguments.
        /// </summary>
        public string DebugDescription
        {
            get { return ToString(); }
        }

        public void Initialize(JSONNode node)
        {
        }

        /// <summary>
        /// OnUse behaviours are normally run at once by the effect set; a handler made here waits
        /// for the use event instead.
        /// </summary>
        public HandlerBase NewHandler(SkillBehaviourProcessor processor)
        {
            return new OnUseHandler(processor);
        }
    }
}
