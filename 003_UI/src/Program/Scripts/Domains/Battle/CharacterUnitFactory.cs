/*
 * Turns a server BattleCharacter protobuf into a battle CharacterUnit. It assigns a fresh unit ID,
 * builds master data and status, parses the JSON bodies of active and auto skills into skill
 * masters, and sets up the drop group. Equipment effects are then gathered into an
 * EquipmentEffects set, each behaviour runs once against the new unit, and HP is maximized last.
 * Each effect becomes either a plain stat buff (rate or fixed) or a bad-state affect or resist
 * ratio, and unsupported combinations throw.
 */
using App.Models;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using Program.Scripts.Domains.Character;
using Program.Scripts.Extensions;
using Vexe.Runtime.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

using BattleStage.Scripts.Domain.Item;
using Effect = App.Models.Effect;

namespace Program.Scripts.Domains.Battle
{
    public static class CharacterUnitFactory
    {
        /// <summary>
        /// Process-wide counter: each Make call takes the current value for its unit and then
        /// increments it, so IDs keep growing across battles until the public field is reassigned.
        /// </summary>
        public static int UnitID = 1;

        public static CharacterUnit Make(BattleCharacter protobuf)
        {
            var unitId = new UnitID(UnitID++);
            // Element and unit type are matched by enum name, ignoring case; a protobuf value with
            // no matching name makes Enum.Parse throw ArgumentException.
            var metaData = new CharacterMasterData(
                                                   resouceId: protobuf.resourceID, 
                                                   name: protobuf.name, 
                                                   element: (Element) Enum.Parse(typeof(Element), protobuf.element.ToString(), true),
                                                   characterType: (CharacterType) Enum.Parse(typeof(CharacterType), protobuf.unitType.ToString(), true),
                                                   eponym: protobuf.eponym, 
                                                   initialActOrder: (int) protobuf.status.unitChageTime);
            var skills = ParseSkills(protobuf: protobuf);
            var status = PlainCharacterStatusFactory.Make(level: (int) protobuf.level, protoStatus: protobuf.status);

            var dropGroup = DropGroupFactory.Make(dropItems: protobuf.dropItems, gold:(int) protobuf.dropGold);

            var unit = new CharacterUnit(unitID: unitId, 
                                                   master:metaData,
                                                   skills: skills, 
                                                   status: status,dropGroup);
            ApplyEquipmentEffects(unit: unit, equipments: protobuf.equipments);
            return unit;
        }
        
        private static List<ISkillMaster> ParseSkills(BattleCharacter protobuf)
        {
            // The main skill is inserted at the front of the protobuf's own activeSkills list, so
            // it comes first in the result. The list is changed in place, so each protobuf should
            // go through Make once.
            if ( protobuf.skill != null )
            {
                protobuf.activeSkills.Insert(0, protobuf.skill);
            }
            
            // Each skill body is a JSON string parsed with SimpleJSON. The queries are lazy and
            // run only at ToList, which places active skills ahead of auto skills.
            IEnumerable<ISkillMaster> types
                = from x in protobuf.activeSkills
                  select new SkillParser()
                      .Parse(id: new SkillMasterID(skillID: x.id), node: SimpleJSON.JSON.Parse(aJSON: x.body));

            IEnumerable<ISkillMaster> autoTypes
                = from x in protobuf.autoSkills
                  select new AutoSkillParser()
                      .Parse(id: new SkillMasterID(skillID: x.id), node: SimpleJSON.JSON.Parse(aJSON: x.body));

            List<ISkillMaster> masterSkills = types.Concat(second: autoTypes).ToList();
            return masterSkills;
        }

        private static void ApplyEquipmentEffects(CharacterUnit unit, IEnumerable<App.Models.Equipment> equipments)
        {
            var equipmentSkills = new EquipmentEffects();
            // Every equipment contributes three effects, main, sub and random, in that order.
            foreach (App.Models.Equipment equipment in equipments)
            {
                equipmentSkills.AddEffect(MakeEquipmentEffect(effect: equipment.main));
                equipmentSkills.AddEffect(MakeEquipmentEffect(effect: equipment.sub));
                equipmentSkills.AddEffect(MakeEquipmentEffect(effect: equipment.random));
            }

            // Each collected behaviour runs once on the unit through a SkillBehaviourProcessor,
            // triggered by the equipment-effect event with null state and null process data.
            equipmentSkills.Behaviours
                           .Foreach( x =>
                                     {
                                         var processor = new SkillBehaviourProcessor(target: unit, state: null,
                                                                                     effectSet: equipmentSkills, behaviour: x);
                                         processor.TestAndProcess( domainEvent: DummyEvent_OnUse.EquipmentEffect, processData: null );
                                     } );
            // Runs after all behaviours, so HP is filled against any maximum the equipment
            // changed.
            unit.Status.HP.Maximize();
        }

        /// <summary>
        /// Only bad-state affect or resist effects that carry tags (the bad states they apply to)
        /// count as bad-state effects, the two targets MakeBadStateEffect takes; everything else is
        /// treated as a normal buff.
        /// </summary>
        private static bool EffectIsNormalBuff(Effect effect)
        {
            // Example: an HP effect returns true at the first check, and an
            // ADDITIONAL_STATUS_RESISTANCE effect with no tags returns true at the second.
            if ( effect.type != Effect.ParameterType.ADDITIONAL_STATUS_AFFECTION 
                 && effect.type != Effect.ParameterType.ADDITIONAL_STATUS_RESISTANCE )
            {
                return true;
            }
            
            if ( effect.Tags.IsNullOrEmpty() )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both branches resolve the target parameter first, so an unmappable type throws before
        /// any effect object is created.
        /// </summary>
        private static IEquipmentEffect MakeEquipmentEffect(Effect effect)
        {
            IEquipmentEffect equipmentEffect;
            if ( EffectIsNormalBuff( effect: effect ))
            {
                equipmentEffect = MakeBuffEffect(effect: effect);
            }
            else
            {
                equipmentEffect = MakeBadStateEffect(effect: effect);
            }

            return equipmentEffect;
        }

        /// <summary>
        /// HP maps to MaxHP and DEF to Defence; any other type must match a status parameter
        /// name, ignoring case, or an exception is thrown.
        /// </summary>
        private static UnitStatusParameterType GetTargetParameter(Effect effect)
        {
            switch ( effect.type )
            {
                case Effect.ParameterType.HP:
                    return UnitStatusParameterType.MaxHP;
                case Effect.ParameterType.DEF:
                    return UnitStatusParameterType.Defence;
                default:
                    // Other types rely on a case-insensitive name match against
                    // UnitStatusParameterType, so renaming a member in either enum breaks the
                    // mapping at run time.
                    bool success = EnumExtensions.TryParse(value: effect.type.ToString(), 
                                                           ignoreCase: true,
                                                           result: out UnitStatusParameterType targetParameter);

                    if ( !success )
                    {
                        throw new IndexOutOfRangeException(
                                                           message:
                                                           $"装備品効果・対象パラメーターへの変換失敗: {effect.type}");
                    }
                    return targetParameter;
            }
        }
        
        private static IEquipmentEffect MakeBuffEffect(Effect effect)
        {
            var targetParameter = GetTargetParameter(effect: effect);
            IEquipmentEffect equipmentEffect;
            int currentValue = effect.currentvalue;
            // A multiply effect is a percentage: a current value of 15 gives a rate of 15 / 100.0f
            // = 0.15. The float divisor avoids C# integer division, which would give 0.
            if ( effect.multiply )
            {
                equipmentEffect = new Behaviour_EquipmentRateBuff
                (
                    parameterType: targetParameter,
                    rate: currentValue / 100.0f
                );
            }
            else
            {
                // Otherwise the raw value is scaled by the target parameter's parse multiplier and
                // passed in as the rate.
                equipmentEffect = new Behaviour_EquipmentFixedBuff
                (
                    parameterType: targetParameter,
                    rate: currentValue * targetParameter.GetMultiplierOnParse()
                );
            }

            return equipmentEffect;
        }

        private static IEquipmentEffect MakeBadStateEffect(Effect effect)
        {
            var targetParameter = GetTargetParameter(effect: effect);
            var tags = effect.Tags;
            var currentValue = effect.currentvalue;
            IEquipmentEffect equipmentEffect;

            // Only the two bad-state rate targets are accepted, each taking the value as a ratio
            // (25 becomes 0.25) together with the effect's tags; any other target throws
            // ArgumentException.
            switch (targetParameter)
            {
                case UnitStatusParameterType.BadStateResistRate :
                    equipmentEffect = new Behaviour_EquipmentBadStateResistRate
                    (
                        ratio: currentValue / 100f, 
                        tags
                    ); 
                    break;
                case UnitStatusParameterType.BadStateAffectRate :
                    equipmentEffect = new Behaviour_EquipmentBadStateAffectRate
                    (
                        ratio: currentValue / 100f, 
                        tags
                    ); 
                    break;
                default:
                    throw new ArgumentException( $"装備品効果：無効な設定 {effect}");
            }

            return equipmentEffect;
        }
    }
}
