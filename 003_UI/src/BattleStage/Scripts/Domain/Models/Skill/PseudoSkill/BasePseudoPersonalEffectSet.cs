/*
 * Base for code-built effect sets that act only on their owner. Each added part is wrapped in a
 * SkillBehaviour that shares one static OnUse handler factory, and the target selector is fixed to
 * the owner with no filters. The other members report fixed values: no persistent state, full
 * accuracy, a trigger priority of 1.0 as a double, category Other, no category tags and no delay.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;

namespace BattleStage.Scripts.Domain.Models.Skill.PseudoSkill
{
    public abstract class BasePseudoPersonalEffectSet : ISkillEffectSet, IDebugDescriptable
    {
        protected readonly List<ISkillBehaviour> _behaviours =
            new List<ISkillBehaviour>
            {
            };

        protected static readonly Factory_OnUseHandler dummyFactoryOnUseHandler
            = new Factory_OnUseHandler();

        readonly StringTagCollection _tags = new StringTagCollection(new string[0]);

        public BasePseudoPersonalEffectSet()
        {
            TargetSelector = new Selector.TargetSelector(new TargetSource_Self(), new Selector.ITargetFilter[0], null);
        }

        public Selector.TargetSelector TargetSelector { get; private set; }
        /// <summary>
        /// Always true, so the set always supplies its own self selector.
        /// </summary>
        public bool HasOverrideTargetSelector { get { return true; } }

        public IEnumerable<ISkillBehaviour> Behaviours { get { return _behaviours; } }

        protected void AddBehaviourPart(Behaviours.ISkillBehaviourPart part)
        {
            // One behaviour per part, so each part gets its own behaviour ID.
            var behaviour = new SkillBehaviour(new[] { part }, dummyFactoryOnUseHandler);
            _behaviours.Add(behaviour);
        }

        protected void AddBehaviourParts(IEnumerable<Behaviours.ISkillBehaviourPart> parts)
        {
            // Here all the given parts share a single behaviour, unlike AddBehaviourPart.
            var behaviour = new SkillBehaviour(parts, dummyFactoryOnUseHandler);
            _behaviours.Add(behaviour);
        }

        public MasterPersistentState PersistentState { get { return null; } }

        public float AccuracyRate { get { return 1f; } }

        public System.IComparable TriggerPriority { get { return 1.0d; } }

        public EffectSetID ID { get; private set; }

        public EffectSetInstanceID InstanceID { get; private set; }

        public Category Category { get { return Category.Other; } }

        public StringTagCollection CategoryTags { get { return _tags; } }

        public bool IsDelay { get { return false; } }
        public virtual string DebugDescription { get { return ToString(); } }
    }
}
