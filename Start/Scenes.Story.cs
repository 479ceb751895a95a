using System;
using UnityEngine;
using UnityEngine.UI;
using Utage;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// Story: the adventure player that plays an episode's scenario (AdvController's prefab: Utage's
    /// engine, its starter and its boot, the engine's end wired to the controller), the blank scenarios
    /// it loads, the confirmations before a main or event episode, and the episodes read again from the
    /// home page's story button (EpisodeReadingView and its sort).
    /// </summary>
    public static partial class Scenes
    {
        // Where AdvController finds the boot in its prefab.
        private const string STORY_BOOT_PATH = "Canvas-AdvUI/Boot";

        // The bundles of the episodes' scenarios (AdvController's MAIN/CHARA/EVENT_SCENARIO_ASSETBUNDLE_NAME).
        private const string STORY_SCENARIO_BUNDLES = "adventure/scenario/";

        private const string STORY_READING_VIEW = "UI.Scripts.Page.EpisodeReadingView";

        // EventQuestStoryCardClickHandlerViewModel's confirmation before an event episode.
        private const int STORY_EVENT_EPISODE_POPUP_ID = 2002;

        // The pages' BGM (BgmSoundLoader's PAGE_BGM_ASSETBUNDLE_NAME).
        private const string STORY_PAGE_BGM_BUNDLES = "bgm/bgm_page/";

        // QuestMainViewModel's confirmation before an episode: its card, and Button2 to read it.
        private const int STORY_EPISODE_POPUP_ID = 22;

        /// <summary>
        /// The adventure prefab the controller instantiates for each scenario; the engine's end of a
        /// scenario calls the controller's EndEpisode, as the prefab's event is wired.
        /// </summary>
        private static void BuildAdventure(Component controller)
        {
            if (controller == null)
            {
                return;
            }
            var prefab = Resources.CreatePrefab("AdvPrefab");
            var engine = prefab.AddComponent<AdvEngine>();
            prefab.AddComponent<AdvEngineStarter>();
            Child(prefab, STORY_BOOT_PATH).AddComponent<UtageUguiBoot>();
            engine.OnEndScenario.AddPersistentListener(controller, "EndEpisode");
            Set(controller, "_prefab", prefab);
            AssetBundles.AssetBundleManager.RegisterBundles(STORY_SCENARIO_BUNDLES, StoryScenario);
            AssetBundles.AssetBundleManager.RegisterBundles(STORY_PAGE_BGM_BUNDLES, StoryPageBgm);
        }

        /// <summary>
        /// A page's BGM setting holds its clip (a blank one): the page's BGM is what the end of an
        /// episode resumes (SoundPlayer.ResumeGameBgmFromADV).
        /// </summary>
        private static UnityEngine.Object StoryPageBgm(string assetName)
        {
            var setting = ScriptableObject.CreateInstance(Scripts.Find("UI.Scripts.Bgm.BgmLoopSetting"));
            setting.name = assetName;
            Scripts.Set(setting, "_audioClip", AudioClip.Create(assetName, 1, 1, 44100, false));
            return setting;
        }

        /// <summary>
        /// A scenario asset ("EpisodeMain_Cpt0001_1.scenarios") is a blank placeholder: the label it
        /// starts at ("Cpt0001_S1") and nothing to show, so it ends as soon as it starts.
        /// </summary>
        private static UnityEngine.Object StoryScenario(string assetName)
        {
            var scenarios = ScriptableObject.CreateInstance<AdvImportScenarios>();
            scenarios.name = assetName;
            var name = assetName.Substring(0, assetName.Length - ".scenarios".Length);
            var first = name.IndexOf('_');
            var last = name.LastIndexOf('_');
            if (first < 0 || last <= first)
            {
                return scenarios;
            }
            var label = name.Substring(first + 1, last - first - 1) + "_S" + name.Substring(last + 1);
            var book = new AdvImportBook();
            book.ImportGridList.Add(new StringGrid(name, new[] { new[] { AdvColumnName.Command.ToString() }, new[] { "*" + label } }));
            var chapter = new AdvChapterData { ChapterName = name };
            chapter.DataList.Add(book);
            scenarios.Chapters.Add(chapter);
            return scenarios;
        }

        static partial void BuildStoryPages(GameObject router, GameObject popups)
        {
            // The main quest page's episode confirmation shows the episode's card.
            var card = Resources.CreatePrefab("MainQuestStoryCard");
            Add(card, "UI.Scripts.Parts.Quest.MainQuestStoryCardView");
            StoryCommonPopup(popups, STORY_EPISODE_POPUP_ID, card);
            // The event's episode confirmation shows the event chapter's card.
            var eventCard = Resources.CreatePrefab("LimitedQuestStoryImageCard");
            Add(eventCard, "UI.Scripts.Parts.LimitedQuestStoryImageCardView");
            StoryCommonPopup(popups, STORY_EVENT_EPISODE_POPUP_ID, eventCard);

            BuildEpisodeReading(router, popups);
            // The main and event quest pages' headers go home, as their prefabs' button controllers do.
            StoryHomeButton(router, "UI.Scripts.PageTransitions.Quest.QuestMainTransition", "UI.Scripts.Page.QuestMainView");
            StoryHomeButton(router, "UI.Scripts.PageTransitions.LimitedQuest.QuestLimitedQuestTransition", "UI.Scripts.Page.EventLimitedQuest.QuestPageView");
        }

        // The home button of a page's header plate holds a button controller with the home page's transition.
        private static void StoryHomeButton(GameObject router, string transitionName, string viewName)
        {
            var transition = Get(Child(router, transitionName.Substring(transitionName.LastIndexOf('.') + 1)), transitionName);
            var view = Get((GameObject)Scripts.Get(transition, "_pagePrefab"), viewName);
            var plate = NodePart(view, "_categoryPlateNode", "UI.Scripts.Parts.Common.CategoryPlateView");
            var home = Get(Child(router, "MypageTransition"), "UI.Scripts.PageTransitions.Mypage.MypageTransition");
            Set(Add(((Component)Scripts.Get(plate, "_mypageButton")).gameObject, "UI.Scripts.Parts.ButtonController"), "_transition", home);
        }

        // The episodes to read again: the character, main, side and event tabs, each a list of
        // episode cards and their scene cards, and the sort of the characters.
        private static void BuildEpisodeReading(GameObject router, GameObject popups)
        {
            var page = Prefab("EpisodeReadingView", STORY_READING_VIEW);
            var view = Get(page, STORY_READING_VIEW);
            LibraryCategoryPlate(view, "_categoryPlateNodeFactory");
            NodeHolds(view, "_havePointHeaderMainCurrencyNodeFactory", "UI.Scripts.Parts.HavePointHeaderMainCurrencyView");
            NodeHolds(view, "_slideCharacterEpisodeNodeFactory", "UI.Scripts.Parts.SlideListCharaEpisodeView");
            foreach (var node in new[] { "_characterInfomationNodeFactory1", "_characterInfomationNodeFactory2", "_characterInfomationNodeFactory3" })
            {
                Wire(NodePart(view, node, "UI.Scripts.Parts.CharacterEpisodeInfomationView"), "_animator");
            }
            foreach (var node in new[] { "_slideMainEpisodeNodeFactory", "_slideSideEpisodeNodeFactory", "_slideEventEpisodeNodeFactory" })
            {
                NodeHolds(view, node, "UI.Scripts.Parts.SlideListEpisodeCardView");
            }
            foreach (var node in new[] { "_mainSceneNodeFactory", "_sideSceneNodeFactory", "_eventSceneNodeFactory" })
            {
                NodeHolds(view, node, "UI.Scripts.Parts.SlideListSceneCardView");
            }
            // The footer menu: its friend button lights a notice, its animator opens and closes it.
            var footer = NodePart(view, "_footerA", "UI.Scripts.Parts.FooterAView");
            Wire(footer, "_animatorFooterA");
            var friendButton = NodePart(footer, "_friendButtonPartsNode", "UI.Scripts.Parts.NoticeIconView");
            Add<Button>(friendButton.gameObject);
            // A tap on the mask behind the open footer closes it.
            Add(((Component)Scripts.Get(footer, "_transparentMask")).gameObject, "UI.Scripts.Common.InputActionEventTrigger");
            Transition(router, "UI.Scripts.PageTransitions.Episode.EpisodeReadingTransition", page);

            // A scene card's confirmation before it is read again: main, event and side episodes; a character
            // episode's confirmation, its notice while locked, and the notice of the next one opened.
            foreach (var id in new[] { 304, 305, 307, 301, 302, 308 })
            {
                StoryCommonPopup(popups, id, null);
            }
            // A character episode's first reading: its reward, shown under the popup.
            StoryCommonPopup(popups, 303, Prefab("RewardObtainView", "UI.Scripts.Parts.RewardObtainView"));

            var sort = Prefab("SortEpisodeReadingView", "SortEpisodeReadingView");
            Wire(Get(sort, "SortEpisodeReadingView"), "_popupAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.SortEpisodeReadingTransition", sort);
        }

        // A common popup by id with two buttons (Button1, Button2) and the prefab it shows.
        private static void StoryCommonPopup(GameObject popups, int id, GameObject otherPrefab)
        {
            var transition = Add(Child(popups, "CommonPopupTransition" + id), "UI.Scripts.PageTransitions.CommonPopupTransition");
            if (transition == null)
            {
                return;
            }
            Set(transition, "_pagePrefab", Prefab("CommonPopup", "UI.Scripts.Parts.CommonPopup.CommonPopup"));
            var config = Scripts.Get(transition, "_config");
            Scripts.Set(config, "Id", id);
            foreach (var field in new[] { "Button1", "Button2" })
            {
                var button = Resources.CreatePrefab("Button");
                Add<Button>(button);
                var buttonConfig = Activator.CreateInstance(Scripts.Find("PopupButtonConfig"));
                Scripts.Set(buttonConfig, "ButtonPrefab", button);
                Scripts.Set(config, field, buttonConfig);
            }
            Scripts.Set(config, "OtherPrefab", otherPrefab);
        }
    }
}
