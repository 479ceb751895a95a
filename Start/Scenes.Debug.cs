using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The debug entry points: the debug room inside OutGame (DebugRoomController opens it on the
    /// Space key, `--key Space`), and the debug scenes of their own, opened with `--scene NAME`, each
    /// named after its folder or class as its scene file would be, holding its scripts.
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterDebugScenes()
        {
            RegisterDebugScene("DropSimulator", BuildDropSimulator);
            RegisterDebugScene("TellMeDomainTest", BuildTellMeDomainTest);
            RegisterDebugScene("AssetBundleTestScene", BuildAssetBundleTestScene);
            RegisterDebugScene("CRIPlayerTest", BuildCriPlayerTest);
            RegisterDebugScene("AdvCallTest", BuildAdvCallTest);
            RegisterDebugScene("LogMenu", BuildLogMenu);
        }

        // The game turns the log off before any scene starts (AuthController.Initialize); the start
        // prints it from the scene's first Start on, its own object's, made first.
        private static void RegisterDebugScene(string name, System.Action build)
        {
            SceneManager.RegisterScene(name, () =>
            {
                Root("ShownLog").AddComponent<ShownLog>();
                build();
            });
        }

        private sealed class ShownLog : MonoBehaviour
        {
            private void Start()
            {
                Debug.unityLogger.logEnabled = true;
            }
        }

        /// <summary>
        /// The debug room's panel (its buttons at DebugRoomController/DebugRoom/&lt;Field&gt;), hidden
        /// until its controller shows it.
        /// </summary>
        static partial void BuildDebugRoom()
        {
            var controller = Add(Root("DebugRoomController"), "DebugRoomController");
            var panel = (GameObject)Scripts.Get(controller, "_debugRoom");
            var room = Add(panel, "DebugRoom");
            Set(room, "Controller", controller);
            // The credential button shows its question and answer in its label.
            var deleteButton = ((Component)Scripts.Get(room, "_deleteCredentialButton")).gameObject;
            Add<Image>(deleteButton);
            Add<Text>(Child(deleteButton, "Text"));
            panel.SetActive(false);
        }

        /// <summary>
        /// The drop simulator: the admin server's address is the setting's (the server stand-in).
        /// Its checks are the inspector's buttons (`--call DropSimulator BattleDropCheck ID COUNT`).
        /// </summary>
        private static void BuildDropSimulator()
        {
            var simulator = Add(Root("DropSimulator"), "DebugScenes.DropSimulator.DropSimulator");
            Add<Text>(((Component)Scripts.Get(simulator, "_dropResultText")).gameObject);
            Set(simulator, "_baseURL", Settings.ServerUrl.TrimEnd('/') + "/");
        }

        /// <summary>
        /// The domain lookup check (its platform as the scene leaves it) and the API check, pointed
        /// at the server stand-in's service check (no sign-in needed).
        /// </summary>
        private static void BuildTellMeDomainTest()
        {
            var domain = Add(Root("TestTellMeDomain"), "DebugScenes.TellMeDomainTest.TestTellMeDomain");
            Set(domain, "_version", Application.version);
            Set(domain, "_tellMeDomainUrl", Settings.ServerUrl);
            var api = Add(Root("TestApiCliant"), "DebugScenes.TellMeDomainTest.TestApiCliant");
            Set(api, "URL", Settings.ServerUrl.TrimEnd('/') + "/service");
        }

        /// <summary>
        /// The bundle check: one bundle from the asset bundle address of the settings.
        /// </summary>
        private static void BuildAssetBundleTestScene()
        {
            var test = Add(Root("TestAssetBundle"), "DebugScenes.AssetBundleTestScene.TestAssetBundle");
            Add<Image>(((Component)Scripts.Get(test, "_previewImage")).gameObject);
            Set(test, "AssetBundleUrl", Settings.ServerUrl.TrimEnd('/') + "/assetbundles/" + ASSET_BUNDLE_TEST);
            Set(test, "AssetName", ASSET_BUNDLE_TEST);
        }

        private const string ASSET_BUNDLE_TEST = "test";

        /// <summary>
        /// The movie player check: its Play is the inspector's button (`--call CRIPlayerTest Play`).
        /// </summary>
        private static void BuildCriPlayerTest()
        {
            var go = Root("CRIPlayerTest");
            var player = Add(go, "CRIPlayer");
            Set(Add(go, "CRIPlayerTest"), "_test", player);
        }

        /// <summary>
        /// The adventure call: the common objects (AdvController), its prefab holding Utage's engine,
        /// and the scenarios it loads: a blank scenario at the label it starts ("Start").
        /// </summary>
        private static void BuildAdvCallTest()
        {
            BuildCommon();
            AssetBundles.AssetBundleManager.RegisterBundles("adventure/scenarios", name =>
            {
                var scenarios = ScriptableObject.CreateInstance<Utage.AdvImportScenarios>();
                var book = new Utage.AdvImportBook();
                book.ImportGridList.Add(new Utage.StringGrid(name, new[] { new[] { "Command" }, new[] { "*Start" } }));
                var chapter = new Utage.AdvChapterData();
                chapter.DataList.Add(book);
                scenarios.Chapters.Add(chapter);
                return scenarios;
            });
            var prefab = (GameObject)Scripts.Get(Scripts.Instance("Adventure.Scripts.AdvController"), "_prefab");
            Add<Utage.AdvEngine>(prefab);
            Add<Utage.AdvEngineStarter>(prefab);
            Add<Utage.UtageUguiBoot>(Child(prefab, "Canvas-AdvUI/Boot"));
            Add(Root("AdvCallTest"), "AdvCallTest");
        }

        /// <summary>
        /// The log menu, its logging flag as the scene leaves it (off).
        /// </summary>
        private static void BuildLogMenu()
        {
            var menu = Add(Root("LogMenu"), "LogMenu");
            Add<Text>(((Component)Scripts.Get(menu, "_logText")).gameObject);
        }
    }
}
