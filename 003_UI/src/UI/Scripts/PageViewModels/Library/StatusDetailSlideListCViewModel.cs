/*
 * Builds the voice page of a library character: one playback button per voice pattern, all using
 * the resource ID of the minimum-grade character master.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Program.Scripts.Domains.Character.VoicePattern;
using Program.Scripts.Domains.Library.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Common;

namespace UI.Scripts.PageViewModels.Library
{
    public class StatusDetailSlideListCViewModel : IStatusDetailSlideListCViewModel
    {
        private readonly CharacterLibraryContent _content;
        private readonly IList<VoicePattern> _voicePatternList;
        private IList<IVoicePlaybackButtonViewModel> _characterVoiceList;

        public StatusDetailSlideListCViewModel(
            CharacterLibraryContent content,
            IList<VoicePattern> voicePatternList)
        {
            _content = content;
            _voicePatternList = voicePatternList;
        }

        public ReadOnlyCollection<IVoicePlaybackButtonViewModel> CharacterVoiceList
        {
            get
            {
                // Each read rebuilds the buttons and overwrites the cached field, so two reads
                // give separate collections. The ReadOnlyCollection wraps the list without copying
                // it and stops callers from adding or removing buttons.
                var resourceID = _content.MinCharacterMaster.ResourceID.Value;
                _characterVoiceList = _voicePatternList.Select(voicePattern =>
                    (IVoicePlaybackButtonViewModel) new VoicePlaybackButtonViewModel(resourceID, voicePattern)
                ).ToList();
                return new ReadOnlyCollection<IVoicePlaybackButtonViewModel>(_characterVoiceList);
            }
        }
    }
}
