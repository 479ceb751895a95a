using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The scenes that the scripts load by name (UI.Scripts.Scene.SceneDirector), each made by a
    /// builder as Unity opens a scene file: the root objects with the game's scripts, their
    /// serialized fields, blank art and prefabs, and the children the scripts find by path.
    /// The title is a page of OutGame (BackKeyProhibition lists TitleAppTransition among the pages
    /// of the "OutGame" scene; no script loads a title scene), so OutGame is the scene the game
    /// opens first.
    /// </summary>
    public static partial class Scenes
    {
        public const string FIRST_SCENE = "OutGame";

        // The page the first scene starts on: it restarts the login (AuthController.Restart), then
        // moves on to the download check and the title.
        private const string FIRST_PAGE = "UI.Scripts.PageTransitions.Top.InitialActivationTransition";

        private const string NOTICE_ICON = "UI.Scripts.Parts.NoticeIconView";

        // The child of an announcement line that Information finds by name.
        private const string INFORMATION_TITLE = "InformationList";

        public static void RegisterAll()
        {
            SceneManager.RegisterScene(FIRST_SCENE, BuildOutGame);
            SceneManager.RegisterScene("InGame", BuildInGame);
            RegisterDebugScenes();
            SceneManager.RegisterScene("PlayMovie", BuildPlayMovie);
            // The tutorial's own pages and battle (Tutorial.Navigate), in Scenes.Tutorial.cs.
            SceneManager.RegisterScene("TutorialOutGame", BuildTutorialOutGame);
            SceneManager.RegisterScene("TutorialInGame", BuildTutorialInGame);
        }

        /// <summary>
        /// Nothing in the scripts shows the first page of the first scene (Unity's scene did, from
        /// the editor), so the start does, once the scene's objects are awake.
        /// </summary>
        public static void OpenFirstPage()
        {
            var router = Scripts.Instance("UI.Scripts.Route.PageRouter");
            var page = Scripts.Find(FIRST_PAGE);
            var doTransition = router.GetType().GetMethod("DoTransition", BindingFlags.Instance | BindingFlags.Public);
            doTransition.MakeGenericMethod(page).Invoke(router, new object[] { false });
        }

        private static void BuildOutGame()
        {
            var roots = BuildCommon();
            BuildTitlePages(roots.PageRouter);
            BuildTitlePopups(roots.PopupController);
            BuildDebugRoom();
            // The pages the home page leads to, each area in a file of its own (Scenes.<Area>.cs).
            BuildQuestPages(roots.PageRouter, roots.PopupController);
            BuildGachaPages(roots.PageRouter, roots.PopupController);
            BuildHomePopups(roots.PageRouter, roots.PopupController);
            BuildShopPages(roots.PageRouter, roots.PopupController);
            BuildUnitPages(roots.PageRouter, roots.PopupController);
            BuildSocialPages(roots.PageRouter, roots.PopupController);
            BuildSettingPages(roots.PageRouter, roots.PopupController);
            BuildArenaPages(roots.PageRouter, roots.PopupController);
            BuildLibraryPages(roots.PageRouter, roots.PopupController);
            BuildEquipmentPages(roots.PageRouter, roots.PopupController);
            BuildOtherPages(roots.PageRouter, roots.PopupController);
            BuildStoryPages(roots.PageRouter, roots.PopupController);
        }

        static partial void RegisterDebugScenes();

        static partial void BuildDebugRoom();

        static partial void BuildQuestPages(GameObject router, GameObject popups);

        static partial void BuildGachaPages(GameObject router, GameObject popups);

        static partial void BuildHomePopups(GameObject router, GameObject popups);

        static partial void BuildShopPages(GameObject router, GameObject popups);

        static partial void BuildUnitPages(GameObject router, GameObject popups);

        static partial void BuildSocialPages(GameObject router, GameObject popups);

        static partial void BuildSettingPages(GameObject router, GameObject popups);

        static partial void BuildArenaPages(GameObject router, GameObject popups);

        static partial void BuildLibraryPages(GameObject router, GameObject popups);

        static partial void BuildEquipmentPages(GameObject router, GameObject popups);
        static partial void BuildOtherPages(GameObject router, GameObject popups);
        static partial void BuildStoryPages(GameObject router, GameObject popups);

        /// <summary>
        /// The battle: the cameras and the background (its pages, whose controller the battle scripts
        /// look up as BattleController.Instance, every scene's router holds).
        /// </summary>
        private static void BuildInGame()
        {
            BuildCommon();
            BuildBattleStage();
        }

        /// <summary>
        /// The movie the tutorial plays (VideoManager.Instance on its player).
        /// </summary>
        private static void BuildPlayMovie()
        {
            BuildCommon();
            var video = Root("VideoManager");
            Add(video, "CRIPlayer");
            Wire(Add(video, "UI.Scripts.Video.VideoManager"), "_skipButton");
            OpeningMovieFile();
        }

        private sealed class CommonRoots
        {
            public GameObject PageRouter;
            public GameObject PopupController;
        }

        /// <summary>
        /// What every scene of the game holds: the event system, the singletons the scripts look up
        /// (sound, login, transitions, touch effects, the adventure player) and the page and popup roots.
        /// </summary>
        private static CommonRoots BuildCommon()
        {
            Add<EventSystem>(Root("EventSystem"));
            // The sound player keeps itself across scenes (DontDestroyOnLoad): the first scene holds it, the
            // later ones find it there (a second one would destroy itself with its jingle list's wait).
            if (Scripts.Instance("UI.Scripts.Sound.SoundPlayer") == null)
            {
                var sound = Root("SoundPlayer");
                Add(sound, "UI.Scripts.Sound.SoundPlayer");
                Add(sound, "UI.Scripts.Sound.JingleList");
            }
            Add(Root("AuthController"), "Program.Scripts.Controllers.AuthController");
            Add(Root("TransitionController"), "UI.Scripts.Parts.TransitionController");
            var touch = Add(Root("TouchEffectController"), "UI.Scripts.Parts.TouchEffectController");
            Wire(touch, "_effect", "_canvas");
            BuildAdventure(Add(Root("AdvController"), "Adventure.Scripts.AdvController"));
            Add(Root("CheckInputController"), "UI.Scripts.Common.CheckUserInput");
            // The cameras that render the home page's character and backgrounds into textures.
            var renderNode = Root("RenderTextureNode");
            var cameras = new Camera[2];
            for (var i = 0; i < cameras.Length; i++)
            {
                var cameraObject = Child(renderNode, "Camera" + i);
                Child(cameraObject, "Node");
                cameraObject.SetActive(false);
                cameras[i] = Add<Camera>(cameraObject);
                cameras[i].targetTexture = new RenderTexture(0, 0, 0);
            }
            Set(Add(renderNode, "UI.Scripts.Utils.RenderTextureNode.RenderTextureNode"), "_cameras", cameras);

            var roots = new CommonRoots { PageRouter = Root("PageRouter"), PopupController = Root("PopupController") };
            Add(roots.PageRouter, "UI.Scripts.Route.PageRouter");
            var popups = Add(roots.PopupController, "UI.Scripts.Route.PopupController");
            BuildBattlePages(roots.PageRouter, roots.PopupController);
            BuildCommonPopups(roots.PopupController);
            var filter = Add<Image>(Child(roots.PopupController, "Filter"));
            Set(popups, "_filter", filter);
            if (popups != null)
            {
                // A tap on the filter behind a popup reaches the controller.
                Add<Button>(filter.gameObject).onClick.AddListener(() => popups.SendMessage("OnFilterClicked"));
            }
            return roots;
        }

        private static void BuildTitlePages(GameObject router)
        {
            // The first page: logo, background, and the page-enter animation.
            var activation = Prefab("TitleInitialActivationView", "UI.Scripts.Page.TitleInitialActivationView");
            Add<Animator>(activation);
            Wire(Get(activation, "UI.Scripts.Page.TitleInitialActivationView"), "_logoPrefab", "_logoPrefabNode", "_backgroundNode", "_pageEnterEvent");
            Transition(router, FIRST_PAGE, activation);

            // The download check (nothing to download without an asset bundle manifest).
            var download = Prefab("DownloadView", "UI.Scripts.PageViewModels.Top.DownloadView");
            Wire(Get(download, "UI.Scripts.PageViewModels.Top.DownloadView"), "_downloadProgressGauge", "_downloadProgressText", "_canvas",
                "_downloadPageCharacterView", "_errorMessageController", "_appTextGroupNode", "_wegGlTextGroupNode",
                "_optionButton", "_leftButton", "_rightButton");
            Transition(router, "UI.Scripts.PageTransitions.Top.DownloadTransition", download);

            // The title: a tap on its canvas starts the game.
            var title = Prefab("TitleAppView", "TitleAppView");
            Child(title, "Canvas/TitleLogoImagePartsNode");
            var titleView = Get(title, "TitleAppView");
            Wire(titleView, "_logoPrefab", "_gameStartButton", "_backgroundNode", "_federationButtonGameObject");
            Set(titleView, "_tutorialScenario", TutorialScenario());
            Set(titleView, "_animator", Add<Animator>(title));
            if (titleView != null)
            {
                var logo = (GameObject)Scripts.Get(titleView, "_logoPrefab");
                Add<Image>(Child(logo, "LogoImage"));
                Add<Image>(Child(logo, "LogoImage_R18"));
                Add<Button>(((GameObject)Scripts.Get(titleView, "_federationButtonGameObject")));
            }
            Transition(router, "UI.Scripts.PageTransitions.Top.TitleAppTransition", title);

            // The login bonus, shown before the home page on the day's first login.
            var bonus = Prefab("LoginBonusView", "UI.Scripts.Page.LoginBonus.LoginBonusView");
            var rewardGroup = (Component)Scripts.Get(Get(bonus, "UI.Scripts.Page.LoginBonus.LoginBonusView"), "_rewardGroup");
            var rewardNodes = (System.Collections.IList)Scripts.Get(rewardGroup, "_rewardPartsNodeList");
            // A sheet of seven days, each a node that makes a reward view.
            for (var day = 0; day < 7; day++)
            {
                var node = Add(Child(rewardGroup.gameObject, "Reward" + day), "UI.Scripts.Utils.NodeFactory");
                UnitThumbnailNode(Add((GameObject)Scripts.Get(node, "Prefab"), "UI.Scripts.Parts.LoginBonus.LoginBonusRewardView"));
                rewardNodes.Add(node);
            }
            foreach (var notice in new[] { "_todayRewardNotice", "_nextRewardNotice" })
            {
                UnitThumbnailNode((Component)Scripts.Get(Get(bonus, "UI.Scripts.Page.LoginBonus.LoginBonusView"), notice));
            }
            Transition(router, "UI.Scripts.PageTransitions.LoginBonus.LoginBonusTransition", bonus);

            // The home page.
            var home = Prefab("MyPageView", "UI.Scripts.PageViewModels.Mypage.MyPageView");
            var homeView = Get(home, "UI.Scripts.PageViewModels.Mypage.MyPageView");
            Set(homeView, "_animator", Add<Animator>(home));
            Add(Child(home, "UserInfoPlateNode"), "UI.Scripts.Parts.MyPage.MyPageUserInfoPlateView");
            Add(Child(home, "PointHeaderBase"), "UI.Scripts.Parts.MyPage.MyPageHavePointHeaderView");
            Add((GameObject)Scripts.Get(Scripts.Get(homeView, "_eventButtonNode"), "Prefab"), "UI.Scripts.Parts.EventButtonView");
            Add((GameObject)Scripts.Get(homeView, "_bannerSlidePrefab"), "UI.Scripts.Parts.MyPage.BannerSlideMyPage");
            // Each of the page's buttons is made from its prefab, which holds the Button and its notice icon.
            foreach (var field in homeView.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType.Name == "ButtonData")
                {
                    // Under a node named for it: "_questButtonData" is pressed at
                    // PageRouter/MyPageView/QuestButtonData/Button(Clone).
                    var data = field.GetValue(homeView);
                    var nodeName = char.ToUpperInvariant(field.Name[1]) + field.Name.Substring(2);
                    Scripts.Set(data, "ParentNode", Child(home, nodeName));
                    var buttonPrefab = Resources.CreatePrefab("Button");
                    Add<Button>(buttonPrefab);
                    Add(buttonPrefab, NOTICE_ICON);
                    Scripts.Set(data, "ChildPrefab", buttonPrefab);
                }
            }
            Transition(router, "UI.Scripts.PageTransitions.Mypage.MypageTransition", home);
        }

        private static void BuildTitlePopups(GameObject popups)
        {
            // Terms of service: the toggle, then the agree button.
            var terms = Prefab("TermsOfService", "UI.Scripts.Parts.TermsOfService", "TermsOfServiceViewModel");
            Wire(Get(terms, "UI.Scripts.Parts.TermsOfService"), "PopupCanvas", "_openCloseAnimator", "_termsOfUseButton", "_agreeToggle",
                "_agreeButton", "_disagreeButton", "_closeButton");
            Transition(popups, "UI.Scripts.PageTransitions.TermsOfServiceTransition", terms);

            // Sign-up: the name field and the OK button.
            var signUp = Prefab("NewUserRegistration", "UI.Scripts.Parts.NewUserRegistration", "NewUserRegistrationViewModel");
            Wire(Get(signUp, "UI.Scripts.Parts.NewUserRegistration"), "PopupCanvas", "_openCloseAnimator", "_okButton", "_closeButton",
                "_nameInputField", "_warningUserNameGroup");
            Transition(popups, "UI.Scripts.PageTransitions.NewUserRegistrationTransition", signUp);

            // The announcements the home page opens on arrival.
            var information = Prefab("Information", "UI.Scripts.Parts.Information");
            var informationView = Get(information, "UI.Scripts.Parts.Information");
            Wire(informationView, "_animator", "OpenCloseAnimator");
            NodeHolds(informationView, "_scrollViewNode", "UI.Scripts.Parts.Gacha.GachaBannerScrollView");
            NodeHolds(informationView, "_gachaVisualNode", "UI.Scripts.Parts.Infomation.InformationVisualView");
            // Each announcement's line is made from the title list object, whose child holds the line's view.
            var titleLine = Child((GameObject)Scripts.Get(informationView, "_titleListGameObject"), INFORMATION_TITLE);
            Add(titleLine, "UI.Scripts.Parts.RelicEnhancer.InformationTitleView");
            var previous = (GameObject)Scripts.Get(informationView, "_previousGameObject");
            Add<Button>(previous);
            Add(previous, "UI.Scripts.Parts.ButtonController");
            Transition(popups, "UI.Scripts.PageTransitions.InformationTransition", information);
        }

        // A reward's character thumbnail node makes the common unit thumbnail.
        private static void UnitThumbnailNode(Component reward)
        {
            NodeHolds(reward, "_commonCharacterThumbnailPartsNode", "UI.Scripts.Parts.CommonUnitThumbnail");
        }

        // The home page's view, in the prefab of its transition under the router.
        private static Component HomeView(GameObject router)
        {
            var transition = Get(Child(router, "MypageTransition"), "UI.Scripts.PageTransitions.Mypage.MypageTransition");
            return Get((GameObject)Scripts.Get(transition, "_pagePrefab"), "UI.Scripts.PageViewModels.Mypage.MyPageView");
        }

        // The prefab of the script's node factory holds the given part.
        private static void NodeHolds(Component script, string nodeField, string typeName)
        {
            NodePart(script, nodeField, typeName);
        }

        // The part that a node factory of the script makes: its prefab holds it.
        private static Component NodePart(Component script, string nodeField, string typeName)
        {
            var prefab = (GameObject)Scripts.Get(Scripts.Get(script, nodeField), "Prefab");
            return Get(prefab, typeName) ?? Add(prefab, typeName);
        }

        private static Component Get(GameObject go, string typeName)
        {
            return go.GetComponent(Scripts.Find(typeName));
        }
    }
}
