/*
 * Drives the special quest screen: a card list of chapters, the quest group of the chosen chapter,
 * and the hand-off to party selection. Card clicks are merged into one stream that starts the
 * loading overlay, fetches the full chapter and publishes a new selection group through
 * ChapterSelect. Each selection group receives the shared update subject. A non-null quest pushed
 * into that subject opens party selection for the current chapter, while null is exposed as
 * BackToChapterSelect. Subscriptions are tied to the view GameObject with AddTo, so they end when
 * it is destroyed.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Quest;
using Program.Scripts.Domains.Base;
using Program.Scripts.Exceptions;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using ListableChapter = Program.Scripts.Domains.World.Chapter.ListableChapter;
using PveBattleTransitObject = UI.Scripts.PageTransitions.Battle.PveBattleTransitObject;
using QuestClass = Program.Scripts.Domains.Quest.Quest;

namespace UI.Scripts.PageViewModels.Quest
{
    public class QuestSpQuestViewModel : IQuestSpQuestViewModel
    {
        /// <summary>
        /// Filled with the chapter number, the chapter title and the quest difficulty's display
        /// name, in that order.
        /// </summary>
        private const string QUEST_COMPLETE_CAPTION_FORMAT = "第{0}章　{1}　難易度{2}";
        /// <summary>
        /// Filled with the chapter number and the chapter title.
        /// </summary>
        private const string PARTY_SELECT_CAPTION_FORMAT = "{0}章　{1}";
        private readonly List<SpecialQuestTypeCardViewModel> _chaterCardViewModelList;

        private readonly ReactiveProperty<ISpecialQuestSelectionGroupViewModel> _chapterSelect =
            new ReactiveProperty<ISpecialQuestSelectionGroupViewModel>();

        /// <summary>
        /// Shared with every selection group: null means go back to the chapter cards, and a quest
        /// means start party selection.
        /// </summary>
        private readonly Subject<QuestClass> _updateSubject = new Subject<QuestClass>();
        private readonly Subject<Unit> _loadEnd;
        private bool _isDuringEvent;
        /// <summary>
        /// The chapter used when a quest is chosen; it is set by the default chapter or by the last
        /// clicked card.
        /// </summary>
        private ListableChapter _currentSelectChapter;

        public QuestSpQuestViewModel(
            List<ListableChapter> chapterList,
            Program.Scripts.Domains.World.Chapter.Chapter defaultChapter,
            GameObject view)
        {
            _loadEnd = new Subject<Unit>();
            DirectTransitionToChapter = false;
            // Cards are ordered by descending chapter ID; for example, IDs 1, 3, 2 give cards 3,
            // 2, 1.
            var sortChapters = chapterList.OrderByDescending(chapter => chapter.ID.Value).ToList();
            _chaterCardViewModelList = sortChapters.Select(x => new SpecialQuestTypeCardViewModel(x)).ToList();

            if (defaultChapter != null)
            {
                // First throws if the list has no chapter with the default's ID, so the default
                // must be one of the listed chapters.
                var selectListChapter = chapterList.First(x => x.ID == defaultChapter.ID);
                _currentSelectChapter = selectListChapter;
                // The default chapter is already loaded, so its selection group is built directly
                // with no fetch or loading overlay, and DirectTransitionToChapter tells the view
                // to skip the card list.
                _chapterSelect.Value = new SpecialQuestSelectionGroupViewModel(defaultChapter, _updateSubject);
                _chaterCardViewModelList.ForEach(y => { y.ChageSelect(selectListChapter.ID); });
                DirectTransitionToChapter = true;
            }

            _chaterCardViewModelList.Select(x => x.OnClick).Merge()
                .Subscribe(x =>
                {
                    LoadingShortTransition.StartLoading(true);
                    // Stored before the fetch so that party selection captions use the clicked
                    // chapter.
                    _currentSelectChapter = x;

                    TransitionQuestList(x, view);
                    // Every card is told the new ID, so only the clicked card shows as selected.
                    _chaterCardViewModelList.ForEach(y => { y.ChageSelect(x.ID); });
                }).AddTo(view);

            _updateSubject
                .Where(x => x != null)
                .Subscribe(quest =>
                {
                    ShowSelectPartySubPage(_currentSelectChapter, quest);
                }).AddTo(view);
            
            EventButton = new EventButtonViewModel();
        }

        public IEventButtonViewModel EventButton { get; private set; }

        public List<ISpecialQuestTypeCardViewModel> ChapterCardViewModelList
        {
            // Each read builds a new list, so callers get a snapshot rather than the backing list.
            get { return _chaterCardViewModelList.Cast<ISpecialQuestTypeCardViewModel>().ToList(); }
        }

        public IObservable<ISpecialQuestSelectionGroupViewModel> ChapterSelect => _chapterSelect;

        public IObservable<Unit> BackToChapterSelect
        {
            // Each read returns a new stream over the shared subject that fires only on null.
            get { return _updateSubject.Where(x => x == null).AsUnitObservable(); }
        }

        public IObservable<Unit> EndLoadQuest
        {
            get { return _loadEnd; }
        }

        public bool IsDuringEvent
        {
            get { return _isDuringEvent; }
        }

        public void OnClickMainQuestButton()
        {
        }

        public bool DirectTransitionToChapter { get; private set; }

        private void TransitionQuestList(ListableChapter listableChapter, GameObject view)
        {
            // On success the fetched chapter replaces the selection group. On error the loading
            // overlay is ended and an error popup is shown. EndLoadQuest fires only on completion,
            // and the success path does not end the overlay here.
            QuestComponent.Instance.GetChapter(listableChapter.ID)
                .Subscribe(chapter =>
                {
                    _chapterSelect.Value = new SpecialQuestSelectionGroupViewModel(chapter, _updateSubject);
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(null);
                    Debug.LogException(ex);
                    ErrorPopupController.ShowErrorPopup(new QuestOperationException(ex), 0);
                }, () => { _loadEnd.OnNext(Unit.Default); }).AddTo(view);
        }

        private void ShowSelectPartySubPage(ListableChapter listableChapter, QuestClass quest)
        {
            var pveBattleTransitObject = new PveBattleTransitObject()
            {
                PveBattleType = Program.Scripts.Domains.Battle.PveBattleType.Sp,
                Chapter = listableChapter,
                Quest = quest,
                QuestCaptionOnComplete = MakeQuestCaption(listableChapter,quest),
                CaptionOnPartySelect = MakeChapterCaption(listableChapter)
            };
            var transition = PopupController.Instance.GetTransition<SelectPartyTransition>();
            transition.Bind(pveBattleTransitObject);
            TransitionController.Instance.Transition(transition);
        }
        
        private string MakeQuestCaption(ListableChapter listableChapter, QuestClass quest)
        {
            var chapterNum = listableChapter.Number;

            // The chapter number, the title and the difficulty display name fill placeholders {0},
            // {1} and {2}.
            return string.Format(QUEST_COMPLETE_CAPTION_FORMAT, chapterNum,
                listableChapter.Title, quest.Difficulity.ToDisplayName());
        }

        private string MakeChapterCaption(ListableChapter listableChapter)
        {
            var chapterNum = listableChapter.Number;
            return string.Format(PARTY_SELECT_CAPTION_FORMAT, chapterNum, listableChapter.Title);
        }
    }
}
