/*
 * After-change data: the resulting CharacterDetail, skill rows and whether any skill changes.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;

namespace UI.Scripts.Interfaces.Character
{
    public interface ISlideListRViewModel
    {
        CharacterDetail AfterStatus { get; }
        
        List<ISkillListViewModel> SkillViewModels { get; }

        bool HasSkillChange { get; }
    }
}
