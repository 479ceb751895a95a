/*
 * Equipment-sourced form of the bad-state affect-rate behaviour. It hands its ratio and category
 * tags to the inherited Initialize and is marked IEquipmentEffect so EquipmentEffects accepts it.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    public class Behaviour_EquipmentBadStateAffectRate : Behaviour_BadStateAffectRate, IEquipmentEffect
    {
        public Behaviour_EquipmentBadStateAffectRate(float ratio, IEnumerable<string> categoryTags)
        {
            Initialize(ratio, categoryTags);
        }
    }
}
