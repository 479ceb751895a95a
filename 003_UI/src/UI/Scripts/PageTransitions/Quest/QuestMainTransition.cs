/*
 * Prepares the main-quest page. LoadAsync runs several jobs at once behind a loading layer: it
 * downloads the main-quest asset bundles, fetches world 1's chapter list and an optional default
 * chapter, refreshes AP and gold, and stores the player's own profile in MyData.GameUser.
 * BindLoadedModels then passes what the Do callbacks stored to the page's QuestMainView. The
 * default chapter ID, notices and NextStoryQuestId are set before loading and cleared after
 * binding.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Quest;
using Program.Scripts.Domains.World;
using Program.Scripts.Components.Quest;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;

namespace UI.Scripts.PageTransitions.Quest
{
    public class QuestMainTransition : PageTransition
    {
        private const int MAIN_QUEST_WORLD_ID = 1;
        private readonly Program.Scripts.Domains.World.ID _worldId = new Program.Scripts.Domains.World.ID(MAIN_QUEST_WORLD_ID);
        private List<ListableChapter> _listableChapters;
        /// <summary>
        /// Optional; if it is null, no chapter is requested and the view model gets a null default
        /// chapter.
        /// </summary>
        private Program.Scripts.Domains.World.Chapter.ID _defaultChapterID;
        private Program.Scripts.Domains.World.Chapter.Chapter _defaultChapter;
        /// <summary>
        /// Public field read only at binding and reset to null afterwards, so it must be assigned
        /// again before each visit that needs it.
        /// </summary>
        public Program.Scripts.Domains.Quest.ID NextStoryQuestId;
        private IEnumerable<NoticeType> _notices;

        public QuestMainTransition() : base() { }

        public void SetDefaultChapterID(Program.Scripts.Domains.World.Chapter.ID id)
        {
            _defaultChapterID = id;
        }

        public void SetNotices(IEnumerable<NoticeType> notices)
        {
            _notices = notices;
        }

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // Keeps the short loading transition from being destroyed while the jobs below run; it
            // is allowed again after the wait.
            LoadingShortTransition.SetDestroyable(false);

            var download = AssetBundleSplitDownloader.DownloadMainQuest();

            var getChapters = QuestComponent.Instance.GetListableChapters(_worldId)
                                                     .Do(chapters => _listableChapters = chapters)
                                                     .AsUnitObservable();
            // ReturnUnit emits once and completes, so WhenAll can still finish when there is no
            // chapter to fetch.
            var defaultChapter = (_defaultChapterID == null) ? Observable.ReturnUnit() :
                                                               QuestComponent.Instance.GetChapter(_defaultChapterID)
                                                                                      .Do(chapter => _defaultChapter = chapter)
                                                                                      .AsUnitObservable();
            var refleshAP = ConsumablePointData.Instance.RefleshAPModel();
            var refleshGold = ConsumableCurrencyData.Instance.RefleshGold();
            var gameUserData = GameUserComponent.Instance.FindMyself()
                                .Do(myself =>  MyData.GameUser = myself)
                                .AsUnitObservable();
            // WhenAll completes only after all six sources complete, so the fields filled by the
            // Do callbacks are set before binding reads them.
            var yeildReflesh = Observable.WhenAll(getChapters, refleshAP, refleshGold, download, gameUserData, defaultChapter).ToYieldInstruction();

            yield return AsyncWork.WaitingWorksWithLoadingLayer(yeildReflesh);

            LoadingShortTransition.SetDestroyable(true);

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var questMainView = _pageInstance.gameObject.GetComponent<QuestMainView>();
            var pageViewModel = new QuestMainViewModel(_listableChapters, _defaultChapter, NextStoryQuestId, _notices);

            questMainView.Bind(pageViewModel);

            // One-shot inputs are cleared so a later visit does not reuse this chapter, quest or
            // these notices; _listableChapters is simply replaced by the next load.
            _defaultChapterID = null;
            _defaultChapter = null;
            NextStoryQuestId = null;
            _notices = null;
        }
    }
}
