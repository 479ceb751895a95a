/*
 * Holds the read-only list of voice playback button view models given at construction and exposes
 * it unchanged as CharacterVoiceList.
 */
using System.Collections.ObjectModel;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;

namespace UI.Scripts.PageViewModels.Character
{
    public class StatusDetailSlideListCViewModel : IStatusDetailSlideListCViewModel
    {
        private ReadOnlyCollection<IVoicePlaybackButtonViewModel> _voiceList;

        public StatusDetailSlideListCViewModel(ReadOnlyCollection<IVoicePlaybackButtonViewModel> voiceList)
        {
            _voiceList = voiceList;
        }

        public ReadOnlyCollection<IVoicePlaybackButtonViewModel> CharacterVoiceList => _voiceList;
    }
}
