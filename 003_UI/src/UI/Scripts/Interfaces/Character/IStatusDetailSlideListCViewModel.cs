/*
 * Third detail slide: a read-only collection of voice playback buttons that cannot be added to or
 * removed from through this property.
 */
using System.Collections.ObjectModel;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Character
{
    public interface IStatusDetailSlideListCViewModel
    {
        ReadOnlyCollection<IVoicePlaybackButtonViewModel> CharacterVoiceList { get; }
    }
}
