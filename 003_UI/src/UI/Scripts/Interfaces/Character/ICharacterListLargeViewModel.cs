/*
 * One large character list entry: a thumbnail, name and amount as text, and parameters as a bare
 * int list whose order the implementer sets.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterListLargeViewModel
    {
        ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; }
        
        string CharacterNameText { get; }

        string CharacterAmountText { get; }

        List<int> ParameterList { get; }
    }
}
