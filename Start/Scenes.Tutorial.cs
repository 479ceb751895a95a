using System.Collections.Generic;
using System.IO;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Tutorial;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The new player's tutorial: the scenario the title's prefab holds (TitleAppView._tutorialScenario),
    /// the opening movie's file, and the scenes its steps go to (TutorialOutGame with the tutorial's
    /// pages, TutorialInGame with its battle), each with the popups the steps open.
    /// </summary>
    public static partial class Scenes
    {
        // The opening movie: the title's download writes the bundle movie/op to the cache as op.usm
        // (AssetBundleCriMovieDataDownLoader), which the movie player plays from there.
        private const string OPENING_MOVIE = "op";

        // The save points the game names (DebugRoom sets the same progress values).
        private const string SAVE_POINT_BATTLE_1 = "battle_1";
        private const string SAVE_POINT_BATTLE_2 = "battle_2";
        private const string SAVE_POINT_END = "end";

        /// <summary>
        /// The scenario in its plainest working form, with the game's own actions: the opening movie,
        /// the two battles (each from its save point, a message window over it), the tutorial's pages
        /// (a message window, the gacha's result, the home page with a message window), then the end
        /// and back to OutGame, where the title goes on to the login bonus. A message window holds no
        /// lines: its lines are story text and its pages move on the animator's states, both art.
        /// </summary>
        private static TutorialScenario TutorialScenario()
        {
            var scenario = ScriptableObject.CreateInstance<TutorialScenario>();
            scenario.name = "TutorialScenario";
            scenario.Steps = new List<TutorialStep>
            {
                Step(Go(Navigate.Scenes.PlayMovie, Navigate.Transitions.None, 0), Movie(1)),
                Step(Save(SAVE_POINT_BATTLE_1), Battle(), Go(Navigate.Scenes.TutorialBattle, Navigate.Transitions.TutorialBattle, 1), Message(2)),
                Step(Go(Navigate.Scenes.TutorialPages, Navigate.Transitions.TutorialPageEmpty, 0), Message(1)),
                Step(Save(SAVE_POINT_BATTLE_2), Battle(), Go(Navigate.Scenes.TutorialBattle, Navigate.Transitions.TutorialBattle, 1), Message(2)),
                Step(Go(Navigate.Scenes.TutorialPages, Navigate.Transitions.TutorialPageGacha, 0), GachaResult(1)),
                Step(Go(Navigate.Scenes.TutorialPages, Navigate.Transitions.TutorialPageMyPage, 0), Message(1)),
                Step(Save(SAVE_POINT_END), Go(Navigate.Scenes.OutGame, Navigate.Transitions.None, 1)),
            };
            return scenario;
        }

        private static TutorialStep Step(params TutorialAction[] actions)
        {
            var step = new TutorialStep();
            foreach (var action in actions)
            {
                step.AddAction(action);
            }
            return step;
        }

        private static TutorialAction Go(Navigate.Scenes scene, Navigate.Transitions transition, int priority)
        {
            return new Navigate { Scene = scene, Transition = transition, ExecutionPriority = priority };
        }

        private static TutorialAction Movie(int priority)
        {
            return new PlayMovie { ResourceNameGeneral = OPENING_MOVIE, ExecutionPriority = priority };
        }

        private static TutorialAction Save(string id)
        {
            return new SavePoint { Id = id };
        }

        private static TutorialAction Message(int priority)
        {
            return new ShowMessageWindow { Messages = new List<ShowMessageWindow.MessageData>(), ExecutionPriority = priority };
        }

        /// <summary>
        /// A battle of one wave: two of the player's units against one, with blank names (the units'
        /// avatars are blank placeholders) and their characters' skills.
        /// </summary>
        private static TutorialAction Battle()
        {
            var battle = new DefineBattle();
            Scripts.Set(battle, "_bgmId", 1);
            Scripts.Set(battle, "_wave1BackgroundId", "bg_001");
            Scripts.Set(battle, "_wave2BackgroundId", string.Empty);
            Scripts.Set(battle, "_oracleAssist", new OracleAssistData { Element = Element.NORMAL, CharacterType = CharacterType.Attacker, Level = 1 });
            var master = GameServer.MasterData.Load(GameServerHost.MasterPath());
            Scripts.Set(battle, "_characters", new List<UnitData> { BattleUnit(master, 101, CharacterType.Attacker), BattleUnit(master, 102, CharacterType.Defender) });
            Scripts.Set(battle, "_wave1enemies", new List<UnitData> { BattleUnit(master, 103, CharacterType.Balance) });
            Scripts.Set(battle, "_wave2enemies", new List<UnitData>());
            return battle;
        }

        // A unit holds its skills' JSON as pasted from the skill master: its basic skill, then its two
        // active skills (a battle unit has a button for each), as the quest battle gets them.
        private static UnitData BattleUnit(GameServer.MasterData master, int characterId, CharacterType type)
        {
            var character = master.Character(characterId);
            return new UnitData
            {
                ResourceId = character.ResourceId, Name = string.Empty, Eponym = string.Empty, Element = Element.NORMAL, CharacterType = type,
                Level = 1, Hp = 1000, Attack = 100, Defence = 50, Hate = 10, Agility = 100,
                Skills = new[] { character.Skill }.Concat(character.ActiveSkills).Select(id => master.Skill(id).body).ToList(),
            };
        }

        // A line of story text, blank as art is (the unit's introduction drops empty lines and needs one).
        private const string BLANK_LINE = " ";

        // The gacha's result: one unit, shown as a first draw shows it.
        private static TutorialAction GachaResult(int priority)
        {
            var unit = new GachaResultCharacter
            {
                CharacterId = 104, GroupId = 4, ResourceId = "chara_104", Name = string.Empty, Hp = 1300, Attack = 350, Defence = 200,
                Agility = 140, Rarity = 4, Valuation = 1, CharacterType = CharacterType.Healer, Element = Element.WHITE,
                Affiliation = string.Empty, WorldId = 1, CrownName = string.Empty, Grade = 1, Messages = new List<string> { BLANK_LINE }, VoiceResourceIds = new List<string>(),
            };
            return new ShowGachaResult { GachaResultCharacters = new List<GachaResultCharacter> { unit }, ExecutionPriority = priority };
        }

        /// <summary>
        /// The movie's file as the title's download leaves it in the cache: a blank placeholder.
        /// </summary>
        private static void OpeningMovieFile()
        {
            var path = Path.Combine(Application.temporaryCachePath, OPENING_MOVIE + ".usm");
            if (!File.Exists(path))
            {
                File.WriteAllBytes(path, new byte[0]);
            }
        }

        /// <summary>
        /// The tutorial's pages: an empty page, the gacha's and the home page's, each a TutorialView with
        /// its grey filter; the message window and the gacha's show and result over them.
        /// </summary>
        private static void BuildTutorialOutGame()
        {
            var roots = BuildCommon();
            TutorialOverlay();
            TutorialPageTransition(roots.PageRouter, "Tutorial.TutorialPageTransition", TutorialPage("TutorialPageView"));
            var gacha = TutorialPage("TutorialPageGachaView", "Tutorial.TutorialGachaView");
            Set(Get(gacha, "Tutorial.TutorialGachaView"), "_animator", Add<Animator>(gacha));
            TutorialPageTransition(roots.PageRouter, "Tutorial.TutorialPageGachaTransition", gacha);
            var home = TutorialPage("TutorialPageMyPageView", "Tutorial.TutorialMypageView");
            Set(Get(home, "Tutorial.TutorialMypageView"), "_animator", Add<Animator>(home));
            TutorialPageTransition(roots.PageRouter, "Tutorial.TutorialPageMyPageTransition", home);

            TutorialPopups(roots.PopupController);
            // The gacha's show and result, as the gacha page has them; the tutorial's show plays on the same view.
            BuildGachaPages(roots.PageRouter, roots.PopupController);
            FirstUnitPopup(roots.PopupController);
            var show = Get(Child(roots.PopupController, "GachaAnimationDesignatedTransition"), "UI.Scripts.PageTransitions.Popup.SubPage.GachaAnimationDesignatedTransition");
            Transition(roots.PopupController, "Tutorial.TutorialGachaAnimationTransition", (GameObject)Scripts.Get(show, "_pagePrefab"));
        }

        /// <summary>
        /// The tutorial's battle: the battle's scene with the tutorial's page over it (PagePrefabNode,
        /// which the battle's transition finds by name), and its battle page.
        /// </summary>
        private static void BuildTutorialInGame()
        {
            BuildInGame();
            var router = GameObject.Find("PageRouter");
            var popups = GameObject.Find("PopupController");
            TutorialOverlay();
            TutorialView(Root("PagePrefabNode"));
            var battle = BattlePage();
            TutorialBattleToggles(battle);
            Transition(router, "Tutorial.TutorialBattleTransition", battle);
            TutorialPopups(popups);
        }

        // The message windows: the tutorial's (its lines given) and the one the server's list holds.
        private static void TutorialPopups(GameObject popups)
        {
            var window = Prefab("GenericMessageWindowView", "UI.Scripts.SubPage.MessageWindow.GenericMessageWindowView");
            Wire(Get(window, "UI.Scripts.SubPage.MessageWindow.GenericMessageWindowView"), "_animation");
            Transition(popups, "UI.Scripts.PageTransitions.GenericMessageWindowTransition", window);
            var serverWindow = Prefab("MessageWindowView", "UI.Scripts.SubPage.MessageWindow.MessageWindowView");
            Transition(popups, "UI.Scripts.PageTransitions.MessageWindowTransition", serverWindow);
        }

        // A tutorial page's transition: its pages hold no sub-page (the flow's parts are art), which it then skips.
        private static void TutorialPageTransition(GameObject router, string typeName, GameObject page)
        {
            Set(Transition(router, typeName, page), "_subPagePrefab", null);
        }

        // A tutorial page's prefab: its TutorialView and grey filter, and the given views.
        private static GameObject TutorialPage(string name, params string[] typeNames)
        {
            var page = Prefab(name, typeNames);
            TutorialView(page);
            return page;
        }

        /// <summary>
        /// The tutorial's view with its grey filter: the filter's canvas (GreyFilterCanvas, whose clone
        /// the arrows go under) holds the filter image (CustomGreyFilter, above which highlights are
        /// lifted); the arrow prefab holds its view.
        /// </summary>
        private static void TutorialView(GameObject go)
        {
            Add<Canvas>(Child(go, "Canvas"));
            var view = Add(go, "Tutorial.TutorialView");
            var filterView = Add(go, "Tutorial.GreyFilterView");
            var filter = Resources.CreatePrefab("GreyFilterCanvas");
            Add<Canvas>(filter);
            Add<Image>(Child(filter, "CustomGreyFilter"));
            Set(filterView, "Filter", filter);
            Add((GameObject)Scripts.Get(view, "ArrowIconPrefab"), "UI.Scripts.Parts.Common.ArrowIconView");
        }

        // What the grey filter and highlights go under when shown over a popup.
        private static void TutorialOverlay()
        {
            Add<Image>(Child(Root("OverlayPrefabNode"), "Canvas/Image"));
        }

        /// <summary>
        /// The tutorial shows the battle's speed and auto toggles off: each toggle's off image, with the
        /// on image under it, and the script that would switch them.
        /// </summary>
        private static void TutorialBattleToggles(GameObject battlePage)
        {
            var controller = Get(battlePage, BATTLE_CONTROLLER);
            var ui = (Component)Scripts.Get(controller, "_pveUIPrefab");
            foreach (var node in new[] { "BattleSpeedToggle", "BattleAutoToggle" })
            {
                var toggle = (GameObject)Scripts.Get(Scripts.Get(ui, node), "Prefab");
                Add<Image>(Child(toggle, "OffImage"));
                Add<Image>(Child(toggle, "OffImage/OnImage"));
                Add(toggle, "BattleToggleImage");
            }
        }
    }
}
