/*
 * The four battle stats as ints. ICharacterTotalParametersViewModel uses this shape twice, once
 * for the character and once for equipment.
 */
namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterParametersViewModel
    {
        /// <summary>HP取得</summary>
        int Hp { get; }

        /// <summary>攻撃力取得</summary>
        int Attack { get; }

        /// <summary>防御力取得</summary>
        int Defense { get; }

        /// <summary>敏捷力取得</summary>
        int Agility { get; }
    }
}
