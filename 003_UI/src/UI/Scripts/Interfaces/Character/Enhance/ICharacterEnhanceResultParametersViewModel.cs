/*
 * Before-and-after values of an enhance result: level and the four stats HP, attack, defense and
 * agility. Each has its own up flag, alongside grade, max level and whether the new level hit the
 * cap.
 */
namespace UI.Scripts.Interfaces.Character.Enhance
{
    public interface ICharacterEnhanceResultParametersViewModel
    {
        int Grade { get; }

        int MaxLevel { get; }

        int BeforeLevel { get; }

        int BeforeHp { get; }

        int BeforeAttack { get; }

        int BeforeDefense { get; }

        int BeforeAgility { get; }

        int AfterLevel { get; }

        int AfterHp { get; }

        int AfterAttack { get; }

        int AfterDefense { get; }

        int AfterAgility { get; }

        bool IsLevelUp { get; }

        bool IsAfterLevelMax { get; }

        bool IsHpUp { get; }

        bool IsAttackUp { get; }

        bool IsDefenseUp { get; }

        bool IsAgilityUp { get; }
    }
}
