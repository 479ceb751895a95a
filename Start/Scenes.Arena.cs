using UnityEngine;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The arena, reached from the home page's battle button once it is open (MyPageView._battleButtonData,
    /// pressed at PageRouter/MyPageView/BattleButtonData/Button(Clone)): the arena's main page with the
    /// player's figures and the rankings, the rewards, the arena party and the BP shortage, a friendly
    /// match's party, and the match's result pages.
    /// </summary>
    public static partial class Scenes
    {
        private const string ARENA_MAIN_VIEW = "UI.Scripts.Page.ArenaMainView";
        private const string ARENA_RANKING_VIEW = "UI.Scripts.Page.ArenaMainRankinngView";

        // The reward list's nodes, one a class (as many as the server stand-in's classes without master data).
        private const int ARENA_CLASS_REWARD_NODES = 10;

        static partial void BuildArenaPages(GameObject router, GameObject popups)
        {
            // The main page: the player's class, figures and points headers over the three rankings.
            var main = Prefab("ArenaMainView", ARENA_MAIN_VIEW);
            var mainView = Get(main, ARENA_MAIN_VIEW);
            // The rankings' view came with the page's view, which requires it.
            var ranking = Get(main, ARENA_RANKING_VIEW);
            WireAll(ranking, 0);
            // The class's information plays its animator's states without checking for one.
            Wire(mainView, "_arenaMyDataInformationBaseAnimator");
            SocialPlate(router, NodePart(mainView, "_categoryPlateNode", "UI.Scripts.Parts.Common.CategoryPlateView"));
            NodeHolds(mainView, "_arenaWinningStreakPartsNode", "UI.Scripts.Parts.ArenaWinningStreakNumberView");
            NodeHolds(mainView, "_havePointHeaderBPartNode", "UI.Scripts.Parts.HavePointHeaderBPView");
            NodeHolds(mainView, "_havePointHeaderArenaCoinPartNode", "UI.Scripts.Parts.HavePointHeaderArenaCoinView");
            foreach (var list in new[] { "_totalRankingSlideListNode", "_guildRankingSlideListNode", "_friendRankingSlideListNode" })
            {
                ArenaPrefab(NodePart(ranking, list, "UI.Scripts.Parts.SlideListKView"), "_arenaListCardGameObject", "UI.Scripts.Parts.ArenaListCardView");
            }
            var rewardList = ArenaRewardList(popups);
            // The reward list's button on the page opens it through its controller, as the page's prefab does.
            var rewardListButton = Add<UnityEngine.UI.Button>(Child(main, "RewardListButton")).gameObject;
            Set(Add(rewardListButton, "UI.Scripts.Parts.ButtonController"), "_transition", rewardList);
            Transition(router, "UI.Scripts.PageTransitions.Arena.ArenaMainTransition", main);

            // A reward received, which the main page shows after claiming it.
            var obtain = Prefab("ArenaRewardObtainView", "UI.Scripts.SubPage.ArenaRewardObtainView");
            Wire(Get(obtain, "UI.Scripts.SubPage.ArenaRewardObtainView"), "_subPageAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.ArenaRewardGetTransition", obtain);

            // The arena party: the first arena party's members over the player's figures, BP and the battle button.
            var party = Prefab("PartySelectArenaView", "UI.Scripts.PageViewModels.Character.Party.PartySelectArenaView",
                "UI.Scripts.PageViewModels.Popup.SubPage.PartySelectArenaMyDataView");
            var partyView = Get(party, "UI.Scripts.PageViewModels.Character.Party.PartySelectArenaView");
            Wire(partyView, "_popupAnimation");
            QuestPartyMembers(NodePart(partyView, "_partyOrganizationCharacterListNode", "UI.Scripts.Parts.PartyOrganizationCharacterListView"));
            NodeHolds(partyView, "_fadeNode", "UI.Scripts.Parts.Battle.FadeCanvasBattleResultView");
            var myData = Get(party, "UI.Scripts.PageViewModels.Popup.SubPage.PartySelectArenaMyDataView");
            Wire(myData, "_arenaMyDataInformationBaseAnimator");
            NodeHolds(myData, "_arenaWinningStreakPartsNode", "UI.Scripts.Parts.ArenaWinningStreakNumberView");
            Transition(popups, "UI.Scripts.PageTransitions.PartySelectArenaTransition", party);

            // Too little BP: the BP, the gems held, and the two recoveries.
            var shortage = Prefab("BpShortageView", "UI.Scripts.SubPage.BpShortageView");
            var shortageView = Get(shortage, "UI.Scripts.SubPage.BpShortageView");
            Wire(shortageView, "_popupAnimation");
            NodeHolds(shortageView, "_currencyItemListNode", "UI.Scripts.Parts.ItemListNodeLargeView");
            Transition(popups, "UI.Scripts.PageTransitions.BPShortageTransition", shortage);

            // A friendly match: the player's first arena party against another player's.
            var bout = Prefab("PartySelectBoutView", "UI.Scripts.PageViewModels.Character.Party.PartySelectBoutView");
            var boutView = Get(bout, "UI.Scripts.PageViewModels.Character.Party.PartySelectBoutView");
            Wire(boutView, "_popupAnimation");
            QuestPartyMembers(NodePart(boutView, "_partyOrganizationUnitListPartsNode", "UI.Scripts.Parts.PartyOrganizationCharacterListView"));
            NodeHolds(boutView, "_fadeNode", "UI.Scripts.Parts.Battle.FadeCanvasBattleResultView");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.PartySelectBoutTransition", bout);

            // A match's result, won or lost, back in this scene once the battle's is left.
            ArenaResultPage(router, "UI.Scripts.PageTransitions.Battle.PvpWinTransition", true);
            ArenaResultPage(router, "UI.Scripts.PageTransitions.Battle.PvpLoseTransition", false);
        }

        // The class rewards (one node a class, lowest first) and the rates of the top six ranks.
        private static Component ArenaRewardList(GameObject popups)
        {
            var list = Prefab("RewardListArenaView", "UI.Scripts.PageViewModels.RewardListArenaView");
            var listView = Get(list, "UI.Scripts.PageViewModels.RewardListArenaView");
            Wire(listView, "_popupAnimation");
            // The rank icons and each class's icon show an image.
            for (var rank = 1; rank <= 6; rank++)
            {
                Add<UnityEngine.UI.Image>((GameObject)Scripts.Get(listView, "_upperLevelRankingIcon_" + rank));
            }
            var classReward = ArenaPrefab(listView, "_classRewardPrefab", "UI.Scripts.Common.ClassRewardView");
            Add<UnityEngine.UI.Image>((GameObject)Scripts.Get(classReward, "_classIconUp"));
            var nodes = (System.Collections.IList)Scripts.Get(listView, "_classRewardPartsNodes");
            for (var i = 0; i < ARENA_CLASS_REWARD_NODES; i++)
            {
                nodes.Add(Child(list, "ClassRewardPartsNode" + i));
            }
            return Transition(popups, "UI.Scripts.PageTransitions.RewardListArenaTransition", list);
        }

        private static void ArenaResultPage(GameObject router, string transitionType, bool victory)
        {
            var page = Prefab(victory ? "BattleResultArenaWinView" : "BattleResultArenaLoseView", "UI.Scripts.Page.BattleResultArenaView");
            var view = Get(page, "UI.Scripts.Page.BattleResultArenaView");
            Set(view, "_isVictory", victory);
            NodeHolds(view, "_arenaResultInformationNode", "UI.Scripts.Parts.ArenaResultInformationView");
            NodeHolds(view, "_arenaWinningStreakNode", "UI.Scripts.Parts.ArenaWinningStreakNumberView");
            NodeHolds(view, "_characterStandingPictureImageNode", "UI.Scripts.Parts.MyPage.MyPageCharacterNodeView");
            NodeHolds(view, "_fadeNode", "UI.Scripts.Parts.Battle.FadeCanvasBattleResultView");
            Transition(router, transitionType, page);
        }

        // A script's GameObject field that holds a prefab (a list's card) with the given part.
        private static Component ArenaPrefab(Component script, string field, string typeName)
        {
            var blank = Scripts.Get(script, field) as GameObject;
            if (blank != null && blank != script.gameObject)
            {
                Object.DestroyImmediate(blank);
            }
            var prefab = Prefab(char.ToUpperInvariant(field[1]) + field.Substring(2), typeName);
            Set(script, field, prefab);
            return Get(prefab, typeName);
        }
    }
}
