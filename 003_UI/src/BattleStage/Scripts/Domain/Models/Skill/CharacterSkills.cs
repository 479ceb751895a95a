/*
 * Holds a character's skills, built from an ordered master list: one basic attack, any number of
 * slotted active skills and any number of auto skills. The constructor makes the first entry the
 * basic skill and sorts the rest. Slotted skills are numbered from slot 1 in list order, and auto
 * skills take no slot index. Accessors expose the first two slots, readiness checks and a combined
 * array of the basic skill plus the slots. Clone calls Clone on each active skill, while auto
 * skill masters are shared between copies.
 */
using System;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    [Serializable]
    public class CharacterSkills
    {
        [SerializeField, Header("スキルスロット"), Hide]
        private ActiveSkill[] _extraSkills;

        [SerializeField, Header("通常攻撃"), Whitespace(0, Left = -20f)]
        private ActiveSkill _basicSkill;

        [SerializeField, Header("オートスキル"), Whitespace(0, Left = -10f)]
        private SkillMaster_Auto[] _autoSkills;

        public CharacterSkills(List<ISkillMaster> skills)
        {
            // Requires at least one entry; skills[0] always becomes the basic skill whatever its
            // type.
            _basicSkill = new BasicSkill(skills[0]);
            var extra = new List<ActiveSkill>();
            var auto = new List<SkillMaster_Auto>();
            // Example: [basic, A, autoX, B] gives A slot 1 and B slot 2; the index advances only
            // for non-auto skills.
            var index = 1;
            foreach (var skill in skills.Skip(1))
            {
                if (skill is SkillMaster_Auto autoSkill)
                {
                    auto.Add(autoSkill);
                    continue;
                }

                extra.Add(new ActiveSkill(skill, (SkillSlotIndex) index++));
            }

            _extraSkills = extra.ToArray();
            _autoSkills = auto.ToArray();
        }

        public ActiveSkill BasicSkill => _basicSkill;

        [Show, Whitespace(0, Left = -20f)] 
        public ActiveSkill ActiveSkill1 => _extraSkills.Length < 1 ? null : _extraSkills[0];
        
        [Show, Whitespace(0, Left = -20f)]
        public ActiveSkill ActiveSkill2 => _extraSkills.Length < 2 ? null : _extraSkills[1];
        
        public bool HasNonBasicActiveSkills => _extraSkills.Length > 0;
        
        public IEnumerable<ActiveSkill> NonBasicUsableActiveSkills => _extraSkills;

        /// <summary>
        /// ReadyToUse is checked on slotted skills only; the basic skill is excluded.
        /// </summary>
        public bool HasAnyReadyNonBasicActiveSkill => NonBasicUsableActiveSkills.Any(o => o.ReadyToUse);

        public ActiveSkill[] GetSkillSlotToArray()
        {
            var slotArray = new List<ActiveSkill>();
            // The basic skill comes first, so index 0 is the basic skill and the slotted skills
            // follow in slot order.
            slotArray.Add(_basicSkill);
            slotArray.AddRange(_extraSkills);
            return slotArray.ToArray();
        }

        public IEnumerable<SkillMaster> AutoSkills => _autoSkills;

        public bool HasAutoSkills => _autoSkills.Length > 0;

        public CharacterSkills Clone()
        {
            var nullCheck = GetSkillSlotToArray();

            // MemberwiseClone makes a shallow copy; the lines below replace each skill field so
            // the clone shares no array or active skill object with the original.
            CharacterSkills clone = MemberwiseClone() as CharacterSkills;
            clone._basicSkill = _basicSkill.Clone();

            clone._extraSkills=new ActiveSkill[_extraSkills.Length];
            for (int i = 0; i < _extraSkills.Length; i++)
            {
                clone._extraSkills[i]=_extraSkills[i].Clone();
            }

            // A new array holding the same auto skill objects.
            clone._autoSkills = _autoSkills.ToArray();

            return clone;
        }

        /// <summary>
        /// メニューフェーズに戻った際など、再使用可能ではなくする
        /// </summary>
        public void ResetRecastTurns()
        {
            // Only slotted skills are reset; the basic skill's recast count is left as it is.
            _extraSkills.Foreach(x=>x.RecastTurnNum=0);
        }
    }
}
