using System;
using System.Collections;
using System.Reflection;
using Picker;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// Story and quests into battle: the quest menu the home page opens, the main quest page with
    /// its chapters and quests, the party select and the battle's start.
    /// </summary>
    public static partial class Scenes
    {
        static partial void BuildQuestPages(GameObject router, GameObject popups)
        {
            // The quest menu: main quests, special quests, event quests.
            var menu = Prefab("IndexQuest", "UI.Scripts.SubPage.IndexQuest");
            Wire(Get(menu, "UI.Scripts.SubPage.IndexQuest"), "PopupCanvas", "_openCloseAnimator");
            Transition(popups, "UI.Scripts.PageTransitions.Mypage.IndexQuestTransition", menu);

            // The main quest page: the chapters' cards, then the chosen chapter's quest cards.
            var main = Prefab("QuestMainView", "UI.Scripts.Page.QuestMainView");
            var mainView = Get(main, "UI.Scripts.Page.QuestMainView");
            Wire(mainView, "_questPageAnimator");
            QuestCategoryPlate(router, mainView, "_categoryPlateNode");
            Add<Image>(Child(((Component)Scripts.Get(mainView, "_userRankGroupView")).gameObject, "UserRankGauge"));
            NodeHolds(mainView, "_havePointHeaderApPartsNode", "UI.Scripts.Parts.HavePointHeaderAPView");
            NodeHolds(mainView, "_havePointHeaderBpPartsNode", "UI.Scripts.Parts.HavePointHeaderBPView");
            NodeHolds(mainView, "_havePointHeaderGoldPartsNode", "UI.Scripts.Parts.HavePointHeaderGoldView");
            QuestPrefabHolds(mainView, "_slideListChapterCardPartsPrefab", "UI.Scripts.Parts.SlideListAView");
            QuestListElement(QuestPrefabHolds(mainView, "_chapterCardPrefab", "UI.Scripts.Parts.Quest.MainQuestChapterCardView"));
            var questList = Add((GameObject)Scripts.Get(mainView, "_questSelectionGroupNode"), "UI.Scripts.Parts.Quest.QuestSelectionGroupNodeView");
            QuestPrefabHolds(questList, "_slideListPrefab", "UI.Scripts.Parts.SlideListAView");
            QuestPrefabHolds(questList, "_chapterInformationHeaderPrefab", "UI.Scripts.Parts.Quest.ChapterInformationHeaderView");
            QuestListElement(QuestPrefabHolds(questList, "_mainQuestBattleCardPrefab", "UI.Scripts.Parts.Quest.MainQuestBattleCardView"));
            QuestListElement(QuestPrefabHolds(questList, "_mainQuestStoryCardPrefab", "UI.Scripts.Parts.Quest.MainQuestStoryCardView"));
            Transition(router, "UI.Scripts.PageTransitions.Quest.QuestMainTransition", main);

            BuildSelectParty(popups);
            BuildSpecialQuests(router, popups);
            BuildEventQuests(router, popups);
        }

        // The event's quests: its chapter's story and quest cards over the event's background, with
        // the event's key and currency held.
        private static void BuildEventQuests(GameObject router, GameObject popups)
        {
            const string view = "UI.Scripts.Page.EventLimitedQuest.QuestPageView";
            var page = Prefab("QuestPageView", view);
            var pageView = Get(page, view);
            QuestCategoryPlate(router, pageView, "_categoryPlateNode");
            Add<Image>(Child(((Component)Scripts.Get(pageView, "_userRankGroupView")).gameObject, "UserRankGauge"));
            NodeHolds(pageView, "_havePointHeaderApPartsNode", "UI.Scripts.Parts.HavePointHeaderAPView");
            NodeHolds(pageView, "_havePointHeaderBpPartsNode", "UI.Scripts.Parts.HavePointHeaderBPView");
            NodeHolds(pageView, "_havePointHeaderGoldPartsNode", "UI.Scripts.Parts.HavePointHeaderGoldView");
            NodeHolds(pageView, "_havePointHeaderKeyItemPartsNode", "UI.Scripts.Parts.ItemView");
            NodeHolds(pageView, "_havePointHeaderCurrencyItemPartsNode", "UI.Scripts.Parts.ItemView");
            NodeHolds(pageView, "_chapterInformationHeaderPartsNode", "UI.Scripts.Parts.LimitedQuest.EventLimitedQuestChapterTitleView");
            Replace(pageView, "_background", Add(Child(page, "LimitedQuestBackground"), "UI.Scripts.Page.EventLimitedQuest.LimitedQuestBackgroundView"));
            // The cards by CardType: a story, a quest.
            var cards = (Component)Scripts.Get(pageView, "_questListView");
            QuestPrefabHolds(cards, "_slideListPrefab", "UI.Scripts.Parts.SlideListAView");
            var cardPrefabs = (IList)Scripts.Get(cards, "_cardPrefabs");
            foreach (var card in new[] { "UI.Scripts.Parts.StoryCardView", "UI.Scripts.Parts.QuestCardView" })
            {
                var prefab = Prefab(card.Substring(card.LastIndexOf('.') + 1) + "Prefab", card);
                Add<RectTransform>(prefab);
                cardPrefabs.Add(prefab);
            }
            // The page's first entry waits for its animator to reach the idle state the view names.
            var enter = (Component)Scripts.Get(pageView, "_pageEnterEvent");
            Wire(enter, "_animator");
            ((Animator)Scripts.Get(enter, "_animator")).defaultState = "QuestLimitedQuest_Waiting";
            Transition(router, "UI.Scripts.PageTransitions.LimitedQuest.QuestLimitedQuestTransition", page);
        }

        // The special quests: a card for each kind, the chosen kind's quests, and the popup that
        // spends a dungeon key to open a locked quest group.
        private static void BuildSpecialQuests(GameObject router, GameObject popups)
        {
            var page = Prefab("QuestSpQuestView", "UI.Scripts.Page.QuestSpQuestView");
            var pageView = Get(page, "UI.Scripts.Page.QuestSpQuestView");
            Wire(pageView, "_questPageAnimator");
            QuestCategoryPlate(router, pageView, "_categoryPlateNode");
            Add<Image>((GameObject)Scripts.Get(pageView, "_backgroundNode"));
            Add<Image>((GameObject)Scripts.Get(pageView, "_typeBackgroundNode"));
            Add<Image>(Child(((Component)Scripts.Get(pageView, "_userRankGroupView")).gameObject, "UserRankGauge"));
            NodeHolds(pageView, "_havePointHeaderApPartsNode", "UI.Scripts.Parts.HavePointHeaderAPView");
            NodeHolds(pageView, "_havePointHeaderBpPartsNode", "UI.Scripts.Parts.HavePointHeaderBPView");
            NodeHolds(pageView, "_havePointHeaderDungeonKeyPartsNode", "UI.Scripts.Parts.Quest.HavePointHeaderDungeonKeyView");
            NodeHolds(pageView, "_havePointHeaderEDungeonKeyPartsNode", "UI.Scripts.Parts.Quest.HavePointHeaderEDungeonKeyView");
            NodeHolds(pageView, "_havePointHeaderGoldPartsNode", "UI.Scripts.Parts.HavePointHeaderGoldView");
            QuestPrefabHolds(pageView, "_slideListPrefab", "UI.Scripts.Parts.SlideListAView");
            QuestListElement(QuestPrefabHolds(pageView, "_specialQuestTypeCardPrefab", "UI.Scripts.Parts.Quest.SpecialQuestTypeCardView"));
            var group = Add((GameObject)Scripts.Get(pageView, "_questSelectionGroupNode"), "UI.Scripts.Parts.Quest.SpecialQuestSelectionGroupNodeView");
            QuestPrefabHolds(group, "_slideListPrefab", "UI.Scripts.Parts.SlideListAView");
            Wire(QuestPrefabHolds(group, "_chapterInformationHeaderPrefab", "UI.Scripts.Parts.Quest.SpecialQuestChapterInformationView"), "_animator");
            var card = QuestPrefabHolds(group, "_specialQuestCardPrefab", "UI.Scripts.Parts.Quest.SpecialQuestCardView");
            QuestListElement(card);
            // The AP cost moves up on its card where no element is recommended.
            Add<RectTransform>((GameObject)Scripts.Get(card, "_consumeApNode"));
            Transition(router, "UI.Scripts.PageTransitions.Quest.QuestSpQuestTransition", page);

            var locked = Prefab("ChallengeDisableQuestView", "UI.Scripts.SubPage.ChallengeDisableQuestView");
            var lockedView = Get(locked, "UI.Scripts.SubPage.ChallengeDisableQuestView");
            Wire(lockedView, "_popupAnimation");
            NodeHolds(lockedView, "_itemListNode", "UI.Scripts.Parts.ItemListNodeLargeView");
            Transition(popups, "UI.Scripts.PageTransitions.Quest.NotChallengeQuestTransition", locked);
        }

        // The party select before a quest battle: a slot of members for each party, the party
        // picker, the supporters, and the fade into the battle.
        private static void BuildSelectParty(GameObject popups)
        {
            var select = Prefab("SelectPartyView", "UI.Scripts.Parts.SelectPartyView");
            var selectView = Get(select, "UI.Scripts.Parts.SelectPartyView");
            if (selectView == null)
            {
                return;
            }
            Wire(selectView, "PopupCanvas", "OpenCloseAnimator");
            // As many slots as the party picker pages through.
            var parties = (int)Scripts.Find("UI.Scripts.PageViewModels.UnitPage.Party.PartyChangeOverPartsAViewModel")
                .GetField("MAX_PARTY", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var partyNodes = (IList)Scripts.Get(selectView, "_unitListPartsNodes");
            for (var i = 0; i < parties; i++)
            {
                var node = Child(select, "UnitListPartsNode" + i);
                Add<PickerItem>(node);
                partyNodes.Add(node);
            }
            Add(((Component)Scripts.Get(selectView, "_pickerScrollRect")).gameObject, "UI.Scripts.Common.ScrollRectBehaviour");
            QuestPartyMembers(QuestPrefabHolds(selectView, "_unitListPartsPrefab", "UI.Scripts.Parts.PartyOrganizationCharacterListView"));
            var picker = QuestPrefabHolds(selectView, "_partyChangeOverPartsPrefab", "UI.Scripts.Parts.PartyChangeOverPartsAView");
            var names = (IList)Scripts.Get(picker, "_partyNameTextList");
            var pageIcons = (IList)Scripts.Get(picker, "_currentPageIconList");
            for (var i = 0; i < parties; i++)
            {
                var name = Child(picker.gameObject, "PartyNameText" + i);
                Add<PickerItem>(name);
                names.Add(Add<Text>(name));
                pageIcons.Add(Add<Image>(Child(picker.gameObject, "CurrentPageIcon" + i)));
            }
            QuestPrefabHolds(selectView, "_slideListPartsPrefab", "SlideListCView");
            QuestListElement(QuestPrefabHolds(selectView, "_supportCharacterPartsPrefab", "UI.Scripts.Parts.SupportCharacterPartsView"));
            NodeHolds(selectView, "_fadeNode", "UI.Scripts.Parts.Battle.FadeCanvasBattleResultView");
            Transition(popups, "UI.Scripts.PageTransitions.SelectPartyTransition", select);
        }

        // A party's slot: each member's thumbnail node and stats, one for each position.
        private static void QuestPartyMembers(Component slot)
        {
            var thumbnails = (IList)Scripts.Get(slot, "_partyMemberThumbnailNodeList");
            var stats = (IList)Scripts.Get(slot, "_partyOrganizationMemberList");
            var positions = Enum.GetValues(Scripts.Find("UI.Scripts.UIEnum.PartyPosition")).Length;
            for (var i = 0; i < positions; i++)
            {
                var node = Add(Child(slot.gameObject, "PartyMemberThumbnailNode" + i), "UI.Scripts.Utils.NodeFactory");
                Add((GameObject)Scripts.Get(node, "Prefab"), "UI.Scripts.Parts.PartyMemberThumbnailView");
                thumbnails.Add(node);
                stats.Add(Add(Child(slot.gameObject, "PartyOrganizationMember" + i), "UI.Scripts.Parts.PartyOrganizationMemberView"));
            }
        }

        // A page's header plate: its home button goes home; its information button shows once a sub-tutorial binds it.
        private static void QuestCategoryPlate(GameObject router, Component page, string nodeField)
        {
            SocialPlate(router, Add((GameObject)Scripts.Get(Scripts.Get(page, nodeField), "Prefab"), "UI.Scripts.Parts.Common.CategoryPlateView"));
        }

        // The prefab in the script's field holds the given part.
        private static Component QuestPrefabHolds(Component script, string prefabField, string typeName)
        {
            return Add((GameObject)Scripts.Get(script, prefabField), typeName);
        }

        // An element of a slide list is laid out by a RectTransform (SlideListAView stacks them by height).
        private static void QuestListElement(Component element)
        {
            if (element != null)
            {
                Add<RectTransform>(element.gameObject);
            }
        }
    }
}
