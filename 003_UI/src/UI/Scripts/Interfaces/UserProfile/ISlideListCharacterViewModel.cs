/*
 * A list of character thumbnails shown as one slide list.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.UserProfile
{
    public interface ISlideListCharacterViewModel
    {
        public List<ICommonCharacterThumbnailViewModel> CharacterList { get; }
    }
}
