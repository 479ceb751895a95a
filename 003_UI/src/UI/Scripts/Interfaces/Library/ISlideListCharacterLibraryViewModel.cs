/*
 * Character thumbnails shown in the character library list.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Library
{
    public interface ISlideListCharacterLibraryViewModel
    {
        List<ICommonCharacterThumbnailViewModel> CharacterList { get; }
    }
}
