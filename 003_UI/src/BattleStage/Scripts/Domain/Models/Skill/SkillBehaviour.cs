/*
 * Groups behaviour parts with the factory for their trigger handlers and any trigger filters. Each
 * group gets a new ID from a static, decreasing counter.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.TriggerFilters;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    [System.Serializable]
    public class SkillBehaviour : ISkillBehaviour, IDebugDescriptable
    {
        public SkillBehaviour(IEnumerable<Behaviours.ISkillBehaviourPart> parts,
            ISkillTriggerHandlerFactory handlerFactory,
            IEnumerable<ISkillBehaveTriggerFilter> filters = null,
            string description = null)
        {
            ID = SkillBehaviourID.New();
            // Parts and filters are copied into new lists, so later changes to the passed
            // sequences do not reach this behaviour. Null filters become an empty list.
            Parts = new List<Behaviours.ISkillBehaviourPart>(parts);
            TriggerHandlerFactory = handlerFactory;
            Filters = filters != null ? new List<ISkillBehaveTriggerFilter>(filters) : new List<ISkillBehaveTriggerFilter>();
        }

        [Show]
        public List<Behaviours.ISkillBehaviourPart> Parts { get; }

        [Show]
        public ISkillTriggerHandlerFactory TriggerHandlerFactory { get; }

        [Show]
        public List<ISkillBehaveTriggerFilter> Filters { get; }

        [Show]
        public SkillBehaviourID ID { get; }
        public string DebugDescription { get { return ToString(); } }
    }

    public class SkillBehaviourID : IntIDValueObject
    {
        /// <summary>
        /// Counts down from -1, so the first IDs made here are -1, -2 and -3.
        /// </summary>
        static int _autoIncriment = -1;

        internal SkillBehaviourID(int partID) : base(partID) { }

        internal static SkillBehaviourID New() { return new SkillBehaviourID(_autoIncriment--); }

        /// <summary>
        /// Makes a separate ID object with the same value.
        /// </summary>
        public SkillBehaviourID Clone()
        {
            return new SkillBehaviourID(Value);
        }

    }
}
