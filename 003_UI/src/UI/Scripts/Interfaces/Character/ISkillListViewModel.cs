/*
 * One skill row: resource ID, category, mana type, maximum recast turns, name and description, all
 * read-only.
 */
using Program.Scripts.Domains.Character.Skill;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Character
{
    public interface ISkillListViewModel
    {
        string ResourceID { get; }

        SkillCategory Category { get; }

        ManaType Mana { get; }

        int MaxRecastTurn { get; }

        string Name { get; }

        string Description { get; }
    }
}
