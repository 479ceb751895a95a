/*
 * Wraps a plain list of character thumbnails for a sliding list.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Character
{
    public interface ISlideListLViewModel
    {
        List<ICommonCharacterThumbnailViewModel> CharacterThumbnailList { get; }
    }
}
