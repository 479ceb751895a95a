/*
 * Turns an already sorted sequence of character library contents into thumbnail view models for a
 * slide list. Every thumbnail gets the same sort/filter stream, so they all react to one shared
 * setting.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Library;
using UniRx;

namespace UI.Scripts.PageViewModels.Library
{
    public class SlideListCharacterLibraryViewModel :  ISlideListCharacterLibraryViewModel
    {
        private readonly IEnumerable<CharacterLibraryContent> _sortedContentList;
        private readonly IObservable<CharacterSortFilter> _sortFilterStream;

        public SlideListCharacterLibraryViewModel(
            IEnumerable<CharacterLibraryContent> sortedContentList,
            IObservable<CharacterSortFilter> sortFilterStream)
        {
            _sortedContentList = sortedContentList;
            _sortFilterStream = sortFilterStream;
        }

        /// <summary>
        /// Each read enumerates the sequence again and creates fresh thumbnails in input order, so
        /// repeated reads return different instances.
        /// </summary>
        public List<ICommonCharacterThumbnailViewModel> CharacterList
            => _sortedContentList
                .Select(content => new CommonCharacterThumbnailViewModel(content, _sortFilterStream))
                .Cast<ICommonCharacterThumbnailViewModel>()
                .ToList();
    }
}
