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

        // The pages' BGM (BgmSoundLoader's PAGE_BGM_ASSETBUNDLE_NAME).
        private const string STORY_PAGE_BGM_BUNDLES = "bgm/bgm_page/";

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
            BuildEpisodeReading(router, popups);
        }

        // The episodes to read again: the character, main, side and event tabs, each a list of
        // episode cards and their scene cards, and the sort of the characters.
        private static void BuildEpisodeReading(GameObject router, GameObject popups)
        {
            var page = Prefab("EpisodeReadingView", STORY_READING_VIEW);
            var view = Get(page, STORY_READING_VIEW);
            LibraryCategoryPlate(router, view, "_categoryPlateNodeFactory");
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

            var sort = Prefab("SortEpisodeReadingView", "SortEpisodeReadingView");
            Wire(Get(sort, "SortEpisodeReadingView"), "_popupAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.SortEpisodeReadingTransition", sort);
        }
    }
}
