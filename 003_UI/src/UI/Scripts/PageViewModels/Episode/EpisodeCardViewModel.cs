/*
 * Holds the data for one story thumbnail card, built from a main story, side story, event story,
 * listed chapter, or just an image and title, and tracks whether the card is selected.
 * Constructors that take a SlideListEpisodeCardViewModel keep that parent and build the card's
 * episode list. The chapter and bare-image constructors leave both null. A click asks the parent
 * whether selection is allowed and only then marks the card selected.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Episode;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Event;
using Program.Scripts.Domains.Episode.Main;
using Program.Scripts.Domains.Episode.Side;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Episode
{
    public class EpisodeCardViewModel : IEpisodeCardViewModel
    {
        public EpisodeCardViewModel(MainStory mainStory, SlideListEpisodeCardViewModel viewModel)
        {
            EpisodeType = EpisodeType.Main;
            ChapterNumber = mainStory.ChapterIndex;
            ChapterTitle = mainStory.ChapterTitle;
            EpisodeImageID = mainStory.ChapterResourceID;
            // Main story cards always count as read, unlike side and event cards, which check
            // their episodes.
            IsRead = true;
            // ChapterNumber is assigned above, so each EpisodeInfomation gets the chapter index;
            // if that assignment moved below this line, it would pass 0.
            EpisodeInfomationList = mainStory.Episodes.Select(episode =>
                new EpisodeInfomation(episode, mainStory.ChapterResourceID, this.ChapterNumber)).ToList();
            _viewModel = viewModel;
        }

        public EpisodeCardViewModel(SideStory sideStory, SlideListEpisodeCardViewModel viewModel)
        {
            EpisodeType = EpisodeType.Side;
            ChapterNumber = sideStory.ID;
            ChapterTitle = sideStory.Title;
            EpisodeImageID = sideStory.ResourceID;
            // All is true for an empty episode list, so a side story with no episodes shows as
            // read; for episodes [viewed, not viewed] it is false.
            IsRead = sideStory.Episodes.All(episode => episode.HasViewed);
            EpisodeInfomationList = sideStory.Episodes.Select(episode =>
                new EpisodeInfomation(EpisodeType.Side, episode, sideStory.ResourceID, this.ChapterNumber, string.Empty)).ToList();
            _viewModel = viewModel;
        }

        public EpisodeCardViewModel(EventStory eventStory, SlideListEpisodeCardViewModel viewModel)
        {
            EpisodeType = EpisodeType.Event;
            ChapterNumber = eventStory.ID.Value;
            ChapterTitle = eventStory.Title;
            EpisodeImageID = eventStory.ResourceID;
            IsRead = eventStory.Episodes.All(episode => episode.HasViewed);
            EpisodeInfomationList = eventStory.Episodes.Select(episode =>
                new EpisodeInfomation(EpisodeType.Event, episode, eventStory.ResourceID, this.ChapterNumber, string.Empty)).ToList();
            _viewModel = viewModel;
        }

        public EpisodeCardViewModel(ListableChapter chapter, bool isCleard)
        {
            EpisodeType = EpisodeType.Main;
            ChapterNumber = chapter.ID.Value;
            ChapterTitle = chapter.Title;
            EpisodeImageID = chapter.CardResourceId;
            IsRead = isCleard;
            // Chapter cards have no episode list and no parent, so OnClickEvent needs a card built
            // by one of the three constructors that take a SlideListEpisodeCardViewModel.
            EpisodeInfomationList = null;
            _viewModel = null;
        }

        public EpisodeCardViewModel(string cardResourceId, string chapterTitle)
        {
            EpisodeType = EpisodeType.Event;
            // Bare event cards have no chapter, so the number is fixed at 0 and they always count
            // as read.
            ChapterNumber = 0;
            ChapterTitle = chapterTitle;
            EpisodeImageID = cardResourceId;
            IsRead = true;
            EpisodeInfomationList = null;
            _viewModel = null;
        }

        public EpisodeType EpisodeType { get; }
        public int ChapterNumber { get; }
        public string ChapterTitle { get; }
        public string EpisodeImageID { get; }
        public bool IsRead { get; }
        public List<EpisodeInfomation> EpisodeInfomationList { get; }

        private readonly SlideListEpisodeCardViewModel _viewModel;
        /// <summary>
        /// Starts at false and replays the latest value, so a view that subscribes late still gets
        /// the current selection state.
        /// </summary>
        private readonly BehaviorSubject<bool> _isSelectedSubject = new BehaviorSubject<bool>(false);
            
        public IObservable<bool> IsSelected => _isSelectedSubject;
            
        public void OnClickEvent()
        {
            // The parent decides; when it returns false, the card's selection state stays as it
            // was.
            if (_viewModel.OnClickThumbnail(this))
            {
                _isSelectedSubject.OnNext(true);
            }
        }
            
        public void DeselectThumbnail()
        {
            _isSelectedSubject.OnNext(false);
        }
    }
}
