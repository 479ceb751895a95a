/*
 * Gives the stat increases that a list of equipment brings to a character, through the
 * character-parameters interface. The constructor wraps the list in an Equipments object and has
 * it compute the increases for the given character once. The four stat properties then read those
 * stored values, and nothing in this class recomputes them.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageViewModels.Equipment;

namespace UI.Scripts.Parts
{
    public class EquipmentParametersViewModel : ICharacterParametersViewModel
    {
        private readonly Program.Scripts.Domains.Character.Character _character;
        private readonly Equipments _equipments;

        public EquipmentParametersViewModel(List<Program.Scripts.Domains.Equipment.Equipment> equipmentList, Program.Scripts.Domains.Character.Character character)
        {
            // The list is wrapped as the equipment-list page type.
            _equipments = new Equipments(equipmentList, EquipmentPageType.EquipmentList);
            // This must run before any stat property is read, since the properties only return
            // what this call stored.
            _equipments.UpdateEquipmentsUpwordValue(character);
            _character = character;
        }

        /// <summary>
        /// Hp, Attack, Defense and Agility each return one stored increase from the Equipments
        /// object.
        /// </summary>
        public int Hp => _equipments.HpUpwordValue;

        public int Attack => _equipments.AttackUpwordValue;

        public int Defense => _equipments.DefenceUpwordValue;

        public int Agility => _equipments.AgilityUpwordValue;
    }
}
