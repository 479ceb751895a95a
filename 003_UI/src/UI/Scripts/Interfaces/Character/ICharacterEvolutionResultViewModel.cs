/*
 * Evolution result data: the character's resource ID, its resulting grade and the material
 * resource IDs, with an OK handler.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterEvolutionResultViewModel
    {
        string CharacterResourceID { get; }

        int EvolutionResultGrade { get; }

        List<string> EvolutionMaterialsResourceIDList { get; }

        void OnClickOkButton();
    }
}
