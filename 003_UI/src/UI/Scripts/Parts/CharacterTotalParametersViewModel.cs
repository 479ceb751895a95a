/*
 * Groups two parameter view models for one character. CharacterParameters gets no Equipments, so
 * it holds only the character's bare stats. EquipmentParameters is built from the given equipment
 * list and the same character. Both are set once in the constructor and can only be read after
 * that.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Character;

namespace UI.Scripts.Parts
{
    public class CharacterTotalParametersViewModel : ICharacterTotalParametersViewModel
    {
        #region  Public Method

        public CharacterTotalParametersViewModel
            (Program.Scripts.Domains.Character.Character character,
             List<Program.Scripts.Domains.Equipment.Equipment> equipmentList)
        {
            CharacterParameters = new CharacterParametersViewModel(character);
            EquipmentParameters = new EquipmentParametersViewModel(equipmentList, character);
        }

        #endregion Public Method


        #region  Public Property

        public ICharacterParametersViewModel CharacterParameters { get; private set; }
        public ICharacterParametersViewModel EquipmentParameters { get; private set; }

        #endregion Public Property
    }
}
