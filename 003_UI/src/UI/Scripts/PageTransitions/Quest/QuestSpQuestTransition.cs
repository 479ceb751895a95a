/*
 * Prepares the special-quest page for world 2. LoadAsync runs several jobs at once behind a
 * loading layer: it fetches the chapter list and an optional default chapter, refreshes AP, gold
 * and dungeon keys, and stores the player's own profile in MyData.GameUser. BindLoadedModels then
 * passes those results to the page's QuestSpQuestView. Unlike the main-quest transition, it
 * downloads no asset bundles and takes no notices.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Quest;
using Program.Scripts.Domains.World;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Components.Quest;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common;

namespace UI.Scripts.PageTransitions.Quest
{
    public class QuestSpQuestTransition : PageTransition
    {
        private const int SP_QUEST_WORLD_ID = 2;
        private readonly Program.Scripts.Domains.World.ID _worldId = new Program.Scripts.Domains.World.ID(SP_QUEST_WORLD_ID);
        private List<ListableChapter> _listableChapters;
        private Program.Scripts.Domains.World.Chapter.Chapter _defaultChapter;
        /// <summary>
        /// Set through SetDefaultChapterID before loading; when it is null, the chapter request is
        /// skipped.
        /// </summary>
        private Program.Scripts.Domains.World.Chapter.ID _defaultChapterID;

        public QuestSpQuestTransition() : base() { }

        public void SetDefaultChapterID(Program.Scripts.Domains.World.Chapter.ID id)
        {
            _defaultChapterID = id;
        }

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            var getChapters = QuestComponent.Instance.GetListableChapters(_worldId)
                                                     .Do(chapters => _listableChapters = chapters)
                                                     .AsUnitObservable();
            var refleshAP =ConsumablePointData.Instance.RefleshAPModel();
            var refleshGold = ConsumableCurrencyData.Instance.RefleshGold();
            // Dungeon keys are refreshed only for this page, alongside AP and gold.
            var refleshKeys = ConsumableKeyData.Instance.RefleshDungeonKeys();
            var gameUserData = GameUserComponent.Instance.FindMyself()
                                 .Do(userProfile => MyData.GameUser = userProfile)
                                 .AsUnitObservable();
            // ReturnUnit completes at once, so WhenAll can finish without a chapter request.
            var defaultChapter = (_defaultChapterID == null) ? Observable.ReturnUnit() :
                                                               QuestComponent.Instance.GetChapter(_defaultChapterID)
                                                                                      .Do(chapter => _defaultChapter = chapter)
                                                                                      .AsUnitObservable();
            var yeildReflesh = Observable.WhenAll(getChapters, refleshAP, refleshGold, refleshKeys, gameUserData, defaultChapter).ToYieldInstruction();


            yield return AsyncWork.WaitingWorksWithLoadingLayer(yeildReflesh);

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var questMainView = _pageInstance.gameObject.GetComponent<QuestSpQuestView>();
            // The view model is also given the view's own GameObject.
            var pageViewModel = new QuestSpQuestViewModel(_listableChapters, _defaultChapter,questMainView.gameObject);

            questMainView.Bind(pageViewModel);

            // Clearing these makes the default chapter apply to one visit only; the chapter list
            // is replaced on the next load.
            _defaultChapterID = null;
            _defaultChapter = null;
        }
    }
}
