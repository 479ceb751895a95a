/*
 * Gives a character's four combat stats, with equipment bonuses added when an Equipments set was
 * supplied. Each getter starts from the matching value in the character's Strength. If equipments
 * exist, it first asks them to recompute their bonus values against this character and then adds
 * the matching bonus. Without equipments, each getter returns the bare character stat.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Character;

namespace UI.Scripts.Parts
{
    public class CharacterParametersViewModel : ICharacterParametersViewModel
    {
        #region Field

        readonly Program.Scripts.Domains.Character.Character _character;
        readonly Equipments _equipments;

        #endregion Field


        #region Constructor

        public CharacterParametersViewModel
            (Program.Scripts.Domains.Character.Character character,
             Equipments equipments = null)
        {
            _character = character;
            // Null by default, which turns off every equipment bonus below.
            _equipments = equipments;
        }

        #endregion Constructor


        #region Public Property

        public int Hp
        {
            get
            {
                var result = _character.Strength.Hp;

                if (_equipments != null)
                {
                    // Recomputed on every read, so the result follows the current equipment, and
                    // reading all four stats runs the update four times. Example: a base Hp of 500
                    // with an HpUpwordValue of 120 returns 620.
                    _equipments.UpdateEquipmentsUpwordValue(_character);
                    result += _equipments.HpUpwordValue;
                }

                return result;
            }
        }

        public int Attack
        {
            get
            {
                var result = _character.Strength.Attack;

                if (_equipments != null)
                {
                    _equipments.UpdateEquipmentsUpwordValue(_character);
                    result += _equipments.AttackUpwordValue;
                }

                return result;
            }
        }

        public int Defense
        {
            get
            {
                var result = _character.Strength.Defense;

                if (_equipments != null)
                {
                    _equipments.UpdateEquipmentsUpwordValue(_character);
                    // The equipment side spells this bonus DefenceUpwordValue, unlike the Defense
                    // property.
                    result += _equipments.DefenceUpwordValue;
                }

                return result;
            }
        }

        public int Agility
        {
            get
            {
                var result = _character.Strength.Agility;

                if (_equipments != null)
                {
                    _equipments.UpdateEquipmentsUpwordValue(_character);
                    result += _equipments.AgilityUpwordValue;
                }

                return result;
            }
        }

        #endregion Public Property
    }
}
