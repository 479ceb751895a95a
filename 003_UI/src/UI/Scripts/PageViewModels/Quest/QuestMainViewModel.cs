/*
 * Drives the main quest screen: a list of chapter cards, the quest list of the chosen chapter, and
 * the popups and page transitions that follow when a quest is picked. Picking a card pushes its
 * chapter into a subject that loads the full chapter and publishes a new selection group; picking
 * a quest in that group pushes it into a second subject that routes battles through AP checks to
 * party selection and story quests to a story popup and then the scenario player. When a story
 * episode ends for an uncleared quest, the server is notified, progress and the chapter list are
 * reloaded, and the same chapter is loaded again so newly opened difficulties or chapters can be
 * announced. The fields _chapter, _currentSelectChapter, _loadingObject and _hasReleaseNewChapter
 * carry state between these asynchronous steps, and every subscription is collected in one
 * disposable cleared by Dispose.
 */
using Adventure.Scripts;
using Program.Scripts.Components.Quest;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Exceptions;
using Program.Scripts.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageViewModels.Episode;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.Quest;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Quest
{
    public class QuestMainViewModel : IQuestMainViewModel
    {
        /// <summary>
        /// The world is fixed to MAIN_QUEST_WORLD_ID, so LoadListableChapters only ever fetches
        /// main quest chapters.
        /// </summary>
        private readonly Program.Scripts.Domains.World.ID _worldId = new Program.Scripts.Domains.World.ID(MAIN_QUEST_WORLD_ID);
        private readonly Subject<Unit> _loadEnd;
        private readonly ISubject<Unit> _showStartAnimation;
        private List<ListableChapter> _chapterList;
        private readonly ReactiveProperty<List<MainQuestChapterCardViewModel>> _chapterCardViewModelList = new ReactiveProperty<List<MainQuestChapterCardViewModel>>();
        private readonly ReactiveProperty<IMainQuestSelectionGroupViewModel> _selectChapter = new ReactiveProperty<IMainQuestSelectionGroupViewModel>();
        /// <summary>
        /// Shared with every chapter card; a card selecting its chapter pushes it here, which
        /// starts the chapter load.
        /// </summary>
        private readonly Subject<ListableChapter> _selectChapterSubject = new Subject<ListableChapter>();
        /// <summary>
        /// Carries quests picked in the selection group; a null value means "back to chapter
        /// select" and is routed to BackToChapterSelect instead of the quest handler.
        /// </summary>
        private readonly Subject<Program.Scripts.Domains.Quest.Quest> _updateQuestSubject = new Subject<Program.Scripts.Domains.Quest.Quest>();
        private readonly CompositeDisposable _disposable = new CompositeDisposable();
        private readonly IEnumerable<NoticeType> _notices;

        private ListableChapter _currentSelectChapter;
        private Chapter _chapter;
        /// <summary>
        /// Started and ended by different callbacks, so each start must be matched by exactly one
        /// EndLoading on the success or error path that follows it.
        /// </summary>
        private GameObject _loadingObject;
        private Program.Scripts.Domains.Quest.ID _nextStoryID;
        private bool _isDuringEvent;
        private const int MAIN_QUEST_WORLD_ID = 1;
        private const string QUEST_COMPLETE_CAPTION_FORMAT = "第{0}章　{1}　難易度{2}";
        private const string PARTY_SELECT_CAPTION_FORMAT = "{0}章　{1}";
        private const int QUEST_ERROR_POPUP_ID_37 = 37;
        private const int QUEST_EPISODE_POPUP_ID_22 = 22;

        private const int NEW_DIFFICULTY_POPUP_ID = 32;
        private const int NEW_CHAPTER_POPUP_ID = 33;
        private const int ALL_CLEAR_POPUP_ID = 34;
        /// <summary>
        /// Set when a chapter reload returns more chapters than before, and cleared once the
        /// new-chapter popup has been shown, so the popup appears at most once per release.
        /// </summary>
        private bool _hasReleaseNewChapter;

        /// <summary>
        /// Seconds PlayNextStory waits before signalling the start animation.
        /// </summary>
        private const int STORY_WAIT_TIME = 10;

        public QuestMainViewModel(List<ListableChapter> chapterList)
            : this(chapterList, null, null, null) { }

        /// <summary>
        /// Without a default chapter, _nextStoryID and _notices stay null, so PlayNextStory and
        /// ShowNotices do nothing beyond signalling the start animation.
        /// </summary>
        public QuestMainViewModel(List<ListableChapter> chapterList, Chapter defaultChapter, Program.Scripts.Domains.Quest.ID nextStoryID,
            IEnumerable<NoticeType> notices)
        {
            _loadEnd = new Subject<Unit>();
            _chapterList = chapterList;
            TransitFromResult = false;
            _showStartAnimation = new Subject<Unit>();

            _chapterCardViewModelList.Value =
                _chapterList.Select(x => new MainQuestChapterCardViewModel(x, _selectChapterSubject)).ToList();

            if (defaultChapter != null)
            {
                // First throws if the default chapter is not in the list, so callers must pass a
                // chapter taken from chapterList.
                var selectedChapter = _chapterList.First(x => x.ID == defaultChapter.ID);
                _currentSelectChapter = selectedChapter;
                _chapter = defaultChapter;
                _selectChapter.Value = new MainQuestSelectionGroupViewModel(defaultChapter, _updateQuestSubject);
                // Marks that the page was opened with a chapter already selected, as when
                // returning from a result screen.
                TransitFromResult = true;
                _nextStoryID = nextStoryID;
                _notices = notices;
            }

            _selectChapterSubject.Subscribe(x =>
            {
                // The loading object is ended in TransitionQuestList's completion or error
                // handler.
                _loadingObject = LoadingShortTransition.StartLoading(true);
                TransitionQuestList(x);
                _currentSelectChapter = x;
            }).AddTo(_disposable);

            _updateQuestSubject.Where(x => x != null).Subscribe(quest =>
            {
                Debug.Log(quest.Id.Value);
                // Battles go through the AP checks before party selection; any other quest opens
                // the story popup.
                if (quest.IsBattle())
                {
                    CheckMainQuestErrorPopup(quest);
                }
                else
                {
                    ShowQuestStoryPopup(quest);
                }
            }).AddTo(_disposable);

            EventButton = new EventButtonViewModel();
        }

        public IEventButtonViewModel EventButton { get; private set; }
        public IObservable<List<MainQuestChapterCardViewModel>> ChapterCardViewModelList => _chapterCardViewModelList;
        public IObservable<IMainQuestSelectionGroupViewModel> SelectChapter => _selectChapter;

        /// <summary>
        /// Emits only for the null pushed by OnClickBackToBeforeChapterSelectionButton, so the view
        /// can return to the card list.
        /// </summary>
        public IObservable<Unit> BackToChapterSelect =>
            _updateQuestSubject.Where(x => x == null).AsUnitObservable();

        public IObservable<Unit> EndLoadQuest => _loadEnd;
        public IObservable<Unit> ShowStartAnimation => _showStartAnimation;

        public bool IsDuringEvent {
            get { return _isDuringEvent; }
        }

        public bool TransitFromResult { get; private set; }

        private void TransitionQuestList(ListableChapter listableChapter)
        {
            // Captured before the load so the completion handler can tell a reload of the same
            // chapter from a newly picked one.
            var prevChapter = _chapter;
            QuestComponent.Instance.GetChapter(listableChapter.ID)
                .Subscribe(chapter =>
                {
                    _chapter = chapter;
                    _selectChapter.Value = new MainQuestSelectionGroupViewModel(chapter, _updateQuestSubject);
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(_loadingObject);
                    Debug.LogException(ex);
                    ErrorPopupController.ShowErrorPopup(new QuestOperationException(ex));
                }, () =>
                {
                    LoadingShortTransition.EndLoading(_loadingObject);
                    // Same ID means the chapter was reloaded after a story episode ended, so
                    // unlock popups are shown instead of signalling a fresh load; a first pick has
                    // no previous chapter and only emits EndLoadQuest.
                    if (prevChapter != null && prevChapter.ID == _chapter.ID)
                    {
                        ShowNewDifficultyPopup(prevChapter, _chapter);
                    }
                    else
                    {
                        _loadEnd.OnNext(Unit.Default);
                    }
                }
                ).AddTo(_disposable);
        }

        private IObservable<Unit> LoadListableChapters()
        {
            return QuestComponent.Instance
                .GetListableChapters(_worldId)
                .Do(
                    list =>
                    {
                        // Only a change in chapter count is treated as a release; equal counts
                        // leave the current cards and list untouched.
                        if (list.Count == _chapterList.Count)
                        {
                            return;
                        }

                        // Read later by ShowNewChapterPopup, which runs after the chapter
                        // reload, or after a new-difficulty popup is closed.
                        _hasReleaseNewChapter = true;
                        _chapterList = list;
                        _chapterCardViewModelList.Value =
                            list.Select(x => new MainQuestChapterCardViewModel(x, _selectChapterSubject)).ToList();
                    },
                    ex =>
                    {
                        Debug.LogException(ex);
                        ErrorPopupController.ShowErrorPopup(new QuestOperationException(ex));
                    })
                .AsUnitObservable();
        }
        
        /// <summary>
        /// Clearing _chapter makes the next TransitionQuestList see no previous chapter, so it
        /// signals EndLoadQuest rather than checking for new difficulties.
        /// </summary>
        public void OnClickBackToBeforeChapterSelectionButton()
        {
            _updateQuestSubject.OnNext(null);
            _currentSelectChapter = null;
            _chapter = null;
        }

        public void OnClickSpQuestButton()
        {
            
        }

        private void CheckMainQuestErrorPopup(Program.Scripts.Domains.Quest.Quest quest)
        {
            // A cost above the maximum AP can never be paid, so a fixed error popup is shown; for
            // example with max 100, current 40 and cost 50 the next branch opens the AP shortage
            // page instead, and with cost 30 party selection opens.
            if (quest.ConsumeApAmount > MyData.PointData.ApModel.Value.MaxAP)
            {
                PopupController.Instance.ObservableCommonPopupSelectButton(QUEST_ERROR_POPUP_ID_37)
                    .Subscribe(type =>
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }).AddTo(_disposable);
            }
            else if (quest.ConsumeApAmount > MyData.PointData.ApModel.Value.AP)
            {
                var apShortTransition = PopupController.Instance.GetTransition<ApShortageTransition>();
                // The shortage page is bound to the quest's cost so it can show how much AP is
                // needed.
                apShortTransition.Bind(quest.ConsumeApAmount);
                TransitionController.Instance.Transition<ApShortageTransition>(apShortTransition);
            }
            else
            {
                ShowSelectPartySubPage(quest);
            }
        }

        private void ShowSelectPartySubPage(Program.Scripts.Domains.Quest.Quest quest)
        {
            // Uses the chapter last picked from the card list, not the loaded Chapter, because the
            // battle transit object takes a ListableChapter.
            var transitObj = GetPveBattleTransitObject(_currentSelectChapter, quest);
            var selectPartyTransition = PopupController.Instance.GetTransition<SelectPartyTransition>();
            selectPartyTransition.Bind(transitObj);
            TransitionController.Instance.Transition<SelectPartyTransition>(selectPartyTransition);
        }

        private void ShowQuestStoryPopup(Program.Scripts.Domains.Quest.Quest quest)
        {
            var episodePopup = PopupController.Instance.GetCommonPopupTransition(QUEST_EPISODE_POPUP_ID_22);
            // The popup's prefab gets a story card bound to the quest before it is shown.
            episodePopup.Config.BindForOtherPrefab = o => o.GetComponent<MainQuestStoryCardView>().Bind(quest, false);
            PopupController.Instance.ObservableCommonPopupSelectButton(QUEST_EPISODE_POPUP_ID_22)
                .Subscribe(type =>
                {
                    // The scenario is started only after the close coroutine finishes, and only
                    // when the second button was chosen; any other button just closes the popup.
                    Observable.FromCoroutine(PopupController.Instance.Close, false).Subscribe(_ =>
                    {
                        if (type == SelectType.Button2)
                        {
                            PlayQuestStory(quest, _currentSelectChapter);
                        }
                    }).AddTo(_disposable);
                }).AddTo(_disposable);
        }

        private void PlayQuestStory(Program.Scripts.Domains.Quest.Quest quest, ListableChapter listableChapter)
        {
            // Records the episode start on the server before the scenario plays; cleared quests
            // skip this.
            StartQuestStory(quest, listableChapter);
            var _ = Adventure.Scripts.AdvController.Instance;
            // Script names pad the chapter ID to four digits, e.g. chapter ID 3 gives "Cpt0003";
            // the quest's episode number picks the scene inside that script.
            var scriptName = string.Format("Cpt{0:D4}", listableChapter.ID.Value);
            _.StartPlayMainScenario(scriptName, quest.GetEpisodeNumber(), true)
                .Subscribe(
                    unit => { Debug.unityLogger.Log("ADV Start"); },
                    ex => { Debug.unityLogger.LogError("[ADV]", ex.Message); }
                )
                .AddTo(_disposable);

            // Take(1) ties this handler to the next episode end only, so each played story
            // triggers EndQuestStroy once.
            _.EndEpisodeObservable
                .Take(1)
                .Subscribe(__ => { EndQuestStroy(quest, listableChapter); })
                .AddTo(_disposable);
        }

        /// <summary>
        /// Cleared quests are replayed without telling the server; otherwise the start call is
        /// fired and its result ignored.
        /// </summary>
        private void StartQuestStory(Program.Scripts.Domains.Quest.Quest quest, ListableChapter listableChapter)
        {
            if (quest.IsCleared())
            {
                return;
            }

            Observable.AsSingleUnitObservable(
                    QuestComponent.Instance.StartQuestEpisode(listableChapter.ID, quest.Id))
                .Subscribe()
                .AddTo(_disposable);
        }

        private void EndQuestStroy(Program.Scripts.Domains.Quest.Quest quest, ListableChapter listableChapter)
        {
            Debug.LogFormat("[QuestMainView][EndQuestStroy] Enter \n{0}    {1}", listableChapter.Title,
                quest.Name);
            // Replaying a cleared quest changes no progress, so no reload or unlock popups follow.
            if (quest.IsCleared())
            {
                return;
            }

            // This loading object is ended by TransitionQuestList's handlers on success, or by one
            // of the error handlers below.
            _loadingObject = LoadingShortTransition.StartLoading(true);
            QuestComponent.Instance.EndQuestEpisode(listableChapter.ID, quest.Id)
                .Take(1)
                .Subscribe(_ =>
                {
                    Debug.LogFormat("[QuestMainView][EndQuestStroy] Notify Success\n{0}    {1}", listableChapter.Title,
                        quest.Name);
                    MyData.MainQuestProgress.RefreshProgress().Subscribe().AddTo(_disposable);
                    // Order matters: the chapter list must be reloaded first so a new release sets
                    // _hasReleaseNewChapter, and only then is the same chapter reloaded, which
                    // reaches ShowNewDifficultyPopup with the old chapter as prevChapter.
                    LoadListableChapters()
                        .DoOnCompleted(() =>
                        {
                            TransitionQuestList(listableChapter);
                        })
                        .Subscribe(_ => { }, ex =>
                        {
                            LoadingShortTransition.EndLoading(_loadingObject);
                            Debug.LogException(ex);
                        });
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(_loadingObject);
                    Debug.LogErrorFormat("[QuestMainView][EndQuestStroy] Notify Error\n{0}    {1}\n{2}",
                        listableChapter.Title, quest.Name, ex.Message);
                    Debug.unityLogger.LogException(ex);
                }).AddTo(_disposable);
        }

        /// <summary>
        /// Clear disposes every subscription collected so far, including pending popups, timers and
        /// server calls.
        /// </summary>
        public void Dispose()
        {
            _disposable.Clear();
        }

        /// <summary>
        /// Fills the complete-caption format with the chapter number, the chapter title and the
        /// difficulty's display name, in that order.
        /// </summary>
        private string MakeQuestCaption(ListableChapter listableChapter, Program.Scripts.Domains.Quest.Quest quest)
        {
            int chapterNumber = listableChapter.Number;
            var counpleteCaption = string.Format(QUEST_COMPLETE_CAPTION_FORMAT, chapterNumber.ToString(),
                listableChapter.Title, quest.Difficulity.ToDisplayName().ToString()
            );
            return counpleteCaption;
        }

        /// <summary>
        /// Fills the party-select format with the chapter number and title, e.g. number 2 and its
        /// title give the number followed by that title.
        /// </summary>
        private string MakeChapterCaption(ListableChapter listableChapter)
        {
            int chapterNumber = listableChapter.Number;
            var counpleteCaption = string.Format(PARTY_SELECT_CAPTION_FORMAT, chapterNumber.ToString(),
                listableChapter.Title
            );
            return counpleteCaption;
        }

        /// <summary>
        /// The complete caption here is the bare chapter title and the difficulty is the enum name,
        /// not its display name; only the party-select caption uses a format.
        /// </summary>
        private PveBattleTransitObject GetPveBattleTransitObject(ListableChapter listableChapter,
            Program.Scripts.Domains.Quest.Quest quest)
        {
            return
                new PveBattleTransitObject
                {
                    PveBattleType = PveBattleType.Main,
                    Chapter = listableChapter,
                    Quest = quest,
                    QuestCaptionOnComplete = listableChapter.Title,
                    QuestDiffcultyOnComplete = quest.Difficulity.ToString(),
                    CaptionOnPartySelect = MakeChapterCaption(listableChapter),
                };
        }

        /// <summary>
        /// Compares the uncleared difficulty of the chapter before and after the reload to decide
        /// whether a difficulty was unlocked by the episode just finished.
        /// </summary>
        private void ShowNewDifficultyPopup(Chapter prevChapter, Chapter newChapter)
        {
            // No difficulty popup when the lowest uncleared difficulty is unchanged; a new chapter
            // released is still announced.
            if (prevChapter.GetUnClearDifficulity() == newChapter.GetUnClearDifficulity())
            {
                ShowNewChapterPopup();
                return;
            }

            // The difficulty popup chains to ShowNewChapterPopup when closed, so both unlocks can
            // be announced in turn.
            ShowNewDifficultyPopup(newChapter.GetUnClearDifficulity());
        }

        private void ShowNewDifficultyPopup(Difficulity difficulity)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(NEW_DIFFICULTY_POPUP_ID);
            // The body shows the enum name in upper case, e.g. Difficulity.Hard gives "HARD".
            transition.SetBodyText(difficulity.ToString().ToUpperInvariant());
            PopupController.Instance.ObservableCommonPopupSelectButton(NEW_DIFFICULTY_POPUP_ID)
                .Subscribe(type =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                    // Runs after any button, so a chapter released by the same episode is
                    // announced right after the difficulty popup.
                    ShowNewChapterPopup();
                }).AddTo(_disposable);
        }

        private void ShowNewChapterPopup()
        {
            // Without a recorded release this is a no-op, which is the usual case when called from
            // a difficulty popup opened by ShowNotices.
            if (!_hasReleaseNewChapter)
            {
                return;
            }

            _hasReleaseNewChapter = false;

            var transition = PopupController.Instance.GetCommonPopupTransition(NEW_CHAPTER_POPUP_ID);
            // The card shows the last chapter in the reloaded list, taken as the newly released
            // one.
            transition.Config.BindForOtherPrefab = o => o.GetComponent<EpisodeCardView>().Bind(
                new EpisodeCardViewModel(_chapterList.Last(), false)
            );
            PopupController.Instance.ObservableCommonPopupSelectButton(NEW_CHAPTER_POPUP_ID)
                .Subscribe(type =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                    // After announcing a new chapter the view returns to the chapter cards so the
                    // new one can be picked.
                    OnClickBackToBeforeChapterSelectionButton();
                }).AddTo(_disposable);
        }

        private void ShowAllClearPopup()
        {
            PopupController.Instance.ObservableCommonPopupSelectButton(ALL_CLEAR_POPUP_ID)
                .Subscribe(type => { PopupController.Instance.CloseStartAsCoroutine(); }).AddTo(_disposable);
        }

        /// <summary>
        /// Called once the page is shown; either plays the pending story first or goes straight to
        /// the start animation.
        /// </summary>
        public void PlayNextStory()
        {
            if (_nextStoryID == null)
            {
                _showStartAnimation.OnNext(Unit.Default);
                return;
            }

            // _chapter is the default chapter here, since _nextStoryID is only set together with
            // it in the constructor.
            var quest = _chapter.GetQuestByID(_nextStoryID);
            if (quest == null)
            {
                _showStartAnimation.OnNext(Unit.Default);
                return;
            }

            PlayQuestStory(quest, _currentSelectChapter);

            // The start animation is signalled after a fixed delay, whether or not the story has
            // ended by then.
            Observable.Timer(TimeSpan.FromSeconds(STORY_WAIT_TIME))
                .Subscribe(_ => _showStartAnimation.OnNext(Unit.Default))
                .AddTo(_disposable);
        }

        public void ShowNotices()
        {
            if (_notices == null || !_notices.Any())
            {
                return;
            }

            // Only the first notice is shown; the rest are ignored, as is any notice type other
            // than the three below.
            var notice = _notices.First();

            switch (notice)
            {
                case NoticeType.Hard:
                    // A difficulty notice reuses the unlock popup, which then also calls
                    // ShowNewChapterPopup, which shows nothing unless a new chapter was recorded.
                    ShowNewDifficultyPopup(Difficulity.Hard);
                    break;
                case NoticeType.Normal:
                    ShowNewDifficultyPopup(Difficulity.Normal);
                    break;
                case NoticeType.AllClear:
                    ShowAllClearPopup();
                    break;
            }
        }
    }
}
