/*
 * Reads one turnBegin flag from the JSON arguments and gives each handler it makes an
 * OnTurnHandler bound to the processor with that flag; Initialize must run before NewHandler for
 * the flag to take effect.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Events;
using Program.Scripts.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Factory_OnTurnHandler : ISkillTriggerHandlerFactory
    {
        public const string JN_TURN_BEGIN = "turnBegin";

        private bool _turnBegin;

        public string DebugDescription => ToString();

        public void Initialize(SimpleJSON.JSONNode node)
        {
            var args = node["arguments"];
            _turnBegin = args[JN_TURN_BEGIN].AsBool;
        }

        public HandlerBase NewHandler(SkillBehaviourProcessor processor)
        {
            return new OnTurnHandler(processor, _turnBegin);
        }
    }
}
