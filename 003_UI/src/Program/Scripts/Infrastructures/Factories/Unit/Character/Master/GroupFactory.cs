/*
 * Builds a character Group from a CharacterGroupMaster DTO. It wraps IDs, names, dates and ratings
 * in domain value types and converts three enum-like fields with private helpers. A shared
 * instance is created on the first GetInstance call. The helpers differ on bad input: an unknown
 * unit type falls back to None, while a bad element or material type throws.
 */
using System;
using System.Linq;
using App.Models;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character.EvolutionGroup;
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Skill;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Extensions;
using Program.Scripts.Utils;
using UnityEngine;
using CharacterType = Program.Scripts.Domains.Character.CharacterType;

namespace Program.Scripts.Infrastructures.Factories.Unit.Character.Master
{
    public class GroupFactory
    {
        /// <summary>
        /// Created by the first GetInstance call and returned on every later call.
        /// </summary>
        private static GroupFactory _instance;
        public GroupFactory()
        {
        }

        public static GroupFactory GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new GroupFactory();
            return _instance;
        }

        public Domains.Character.Master.Group Make(CharacterGroupMaster dto)
        {
            var id = new Domains.Character.Master.GroupID((int)dto.ID);
            // One WorldID is shared by the person group and the affiliation, so both point to the
            // same world.
            var worldId = new Domains.Character.WorldID((int)dto.personGroup.worldID);
            
            var personGroup = new PersonGroup(
                new PersonGroupID((int)dto.personGroup.ID),
                new Name(dto.personGroup.name),
                new Yomi(dto.personGroup.yomi),
                worldId
            );

            var element = ToElement(dto.element);
            // The DTO's unit type is turned into its name string and matched by name against the
            // domain CharacterType.
            var unitType = ToCharacterType(dto.unitType.ToString());

            var materialType = ToMaterialType(dto.materialType);
            var affiliation = new Domains.Character.Flavor.Affiliation(dto.affiliation, worldId);

            var publishedAt = new PublishedAt(new UnixTime(dto.publishedAt));
            var rarity = new Rarity((int)dto.rarity);
            var valuation = new Valuation((int)dto.valuation);
            // FlavorFactory receives the whole DTO rather than selected fields.
            var flavor = FlavorFactory.Make(dto);

            return new Domains.Character.Master.Group(
                id,
                personGroup,
                element,
                unitType,
                materialType,
                affiliation,
                publishedAt,
                rarity,
                valuation,
                flavor,
                new Domains.Character.ResourceID(dto.resourceID)
            );
        }

        /// <summary>
        /// Parses the string as an integer and returns the first Element with that numeric value;
        /// for example, "3" gives the Element whose value is 3. A non-numeric string makes
        /// Int32.Parse throw a FormatException. A number that matches no Element makes First throw
        /// an InvalidOperationException.
        /// </summary>
        private static Element ToElement(string elementString)
        {
            return EnumExtensions.Enumurate<Element>()
                .First(type => (int)type == Int32.Parse(elementString));
        }

        /// <summary>
        /// The name match ignores case. If no CharacterType has that name, Enum.Parse throws an
        /// ArgumentException, which is logged with a warning, and None is returned so the build
        /// goes on.
        /// </summary>
        private static CharacterType ToCharacterType(string unitType)
        {
            try
            {
                return (CharacterType)Enum.Parse(typeof(CharacterType), unitType, true);
            }
            catch (ArgumentException e)
            {
                Debug.LogWarning("ユニットタイプが不正です unitType = " +unitType );
                Debug.LogException(e);
                return CharacterType.None;
            }
        }

        /// <summary>
        /// Only CHARACTER and MATERIAL are accepted; any other value throws and stops the whole
        /// Group build.
        /// </summary>
        private static MaterialType ToMaterialType(CharacterGroupMaster.MaterialType materialType)
        {
            switch (materialType)
            {
                case CharacterGroupMaster.MaterialType.CHARACTER:
                    return MaterialType.Unit;
                case CharacterGroupMaster.MaterialType.MATERIAL:
                    return MaterialType.Material; 
                default:
                    throw new InvalidOperationException("不正な素材タイプです materialType = "+materialType);
            }
        }
    }
}
