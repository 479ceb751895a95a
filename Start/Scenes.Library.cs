using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The library and the limited-time event. The library opens from the other menu
    /// (PageRouter/MyPageView/OtherButton, then PopupController/IndexOther/LibraryButton): its top page,
    /// the character library's list and a character's detail. The event opens from the home page's
    /// event button (PageRouter/MyPageView/EventButtonNode/Prefab(Clone)/EventButton/Button) while an
    /// event is in progress: its page, the limited quests' sub page and the key that opens them.
    /// </summary>
    public static partial class Scenes
    {
        private const string LIBRARY_EVENT_MAIN_VIEW = "UI.Scripts.Page.EventLimitedQuest.MainPageView";

        // The state MainPageView waits in before the page's entry runs.
        private const string LIBRARY_EVENT_IDLE_STATE = "LimitedQuestMain_Waiting";

        private const string LIBRARY_LIMITED_QUEST_VIEW = "UI.Scripts.Subpage.LimitedQuest.LimitedQuestSubpageView";

        private const string LIBRARY_UNLOCK_VIEW = "UI.Scripts.Parts.LimitedQuest.LimitedQuestUnlockPopupView";

        private const string LIBRARY_CATEGORY_PLATE = "UI.Scripts.Parts.Common.CategoryPlateView";

        private const string LIBRARY_CHARACTER_VIEW = "UI.Scripts.SubPage.Library.CharacterLibraryView";

        private const string LIBRARY_CHARACTER_DETAIL_VIEW = "UI.Scripts.SubPage.Library.LibraryCharacterDetailView";

        static partial void BuildLibraryPages(GameObject router, GameObject popups)
        {
            // The library's top page: character library, equipment library, glossary.
            var main = Prefab("LibraryMainView", "UI.Scripts.Page.LibraryMainView");
            LibraryCategoryPlate(router, Get(main, "UI.Scripts.Page.LibraryMainView"), "_categoryPlateNode");
            Transition(router, "UI.Scripts.PageTransitions.LibraryMain.LibraryMainTransition", main);

            // The character library: the characters met, as thumbnails in a scroll, with the sort.
            var characters = Prefab("CharacterLibraryView", LIBRARY_CHARACTER_VIEW);
            var charactersView = Get(characters, LIBRARY_CHARACTER_VIEW);
            Wire(charactersView, "_popupAnimation");
            LibraryThumbnailScroll((Component)Scripts.Get(charactersView, "_slideList"));
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.CharacterLibraryTransition", characters);

            // A character's entry: its picture, name, and the status, profile and voice tabs.
            var detail = Prefab("LibraryCharacterDetailView", LIBRARY_CHARACTER_DETAIL_VIEW);
            var detailView = Get(detail, LIBRARY_CHARACTER_DETAIL_VIEW);
            Wire(detailView, "_popupAnimation");
            NodeHolds(detailView, "_statusGroupNode", "UI.Scripts.Parts.StatusDetailSlideListAView");
            NodeHolds(detailView, "_progileGroupNode", "UI.Scripts.Parts.StatusDetailSlideListBView");
            NodeHolds(detailView, "_voiceGroupNode", "UI.Scripts.Parts.StatusDetailSlideListCView");
            if (detailView != null)
            {
                // The voice tab's label is outlined once the character is owned.
                Add<CircleOutline>((GameObject)Scripts.Get(detailView, "_voiceToggleOffText"));
            }
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.LibraryCharacterDetailTransition", detail);

            BuildLibraryEvent(router, popups);
            BuildLibraryEquipmentAndWords(popups);
        }

        // The limited-time event's page: its stories, the key and currency held, the buttons to its
        // quests, limited quests, missions and shop.
        private static void BuildLibraryEvent(GameObject router, GameObject popups)
        {
            var main = Prefab("LimitedQuestMainView", LIBRARY_EVENT_MAIN_VIEW);
            var mainView = Get(main, LIBRARY_EVENT_MAIN_VIEW);
            LibraryCategoryPlate(router, mainView, "_categoryPlateNode");
            NodeHolds(mainView, "_characterStandingPictureImagePartsNode", "UI.Scripts.Parts.MyPage.MyPageCharacterNodeView");
            NodeHolds(mainView, "_missionButtonNode", "UI.Scripts.Parts.ButtonWithExclamationView");
            NodeHolds(mainView, "_shopButtonNode", "UI.Scripts.Parts.ButtonWithExclamationView");
            Replace(mainView, "_backgroundImage", Add(Child(main, "LimitedQuestBackground"), "UI.Scripts.Page.EventLimitedQuest.LimitedQuestBackgroundView"));
            var stories = (Component)Scripts.Get(mainView, "_storyList");
            Add((GameObject)Scripts.Get(stories, "_slideListPrefab"), "UI.Scripts.Parts.SlideListAView");
            var card = (GameObject)Scripts.Get(stories, "_cardPrefab");
            Add(card, "UI.Scripts.Parts.LimitedQuestLockableStoryCardView");
            Add<RectTransform>(card);
            // The page's first entry waits for its animator to reach the idle state the view names.
            var enter = (Component)Scripts.Get(mainView, "_pageEnterEvent");
            Wire(enter, "_animator");
            ((Animator)Scripts.Get(enter, "_animator")).defaultState = LIBRARY_EVENT_IDLE_STATE;
            Transition(router, "UI.Scripts.PageTransitions.LimitedQuest.LimitedQuestMainTransition", main);
            // The limited quests: a card for each difficulty, the keys held, the button that opens them.
            var quests = Prefab("LimitedQuestSubpageView", LIBRARY_LIMITED_QUEST_VIEW);
            var questsView = Get(quests, LIBRARY_LIMITED_QUEST_VIEW);
            Wire(questsView, "_animator");
            foreach (var node in new[] { "_limitedQuestEasyCard", "_limitedQuestNormalCard", "_limitedQuestHardCard" })
            {
                LibraryQuestCard(NodePart(questsView, node, "UI.Scripts.Parts.LimitedQuest.LimitedQuestCardView"));
            }
            LibraryQuestCard(NodePart(questsView, "_limitedQuestExtremeCard", "UI.Scripts.Parts.LimitedQuest.LimitedQuestCardWithChallengeCountView"));
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.LimitedQuestLimitedQuestTransition", quests);

            // The key's use, confirmed by its Yes button.
            var unlock = Prefab("LimitedQuestUnlockPopupView", LIBRARY_UNLOCK_VIEW);
            var unlockView = Get(unlock, LIBRARY_UNLOCK_VIEW);
            Wire(unlockView, "_animator");
            NodeHolds(unlockView, "_keyItemNodeFactory", "UI.Scripts.Parts.ItemListNodeLargeView");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.LimitedQuestOpenConfirmTransition", unlock);

            BuildLibraryEventShopMission(popups);
        }

        // The event's missions and exchange shop, a tab each, and the confirmation of a line bought
        // for the event's currency.
        private static void BuildLibraryEventShopMission(GameObject popups)
        {
            const string view = "UI.Scripts.SubPage.LimitedQuest.LimitedQuestShopMissionView";
            var page = Prefab("LimitedQuestShopMissionView", view);
            var pageView = Get(page, view);
            Wire(pageView, "_animator");
            var missions = (Component)Scripts.Get(pageView, "_missionTab");
            var card = PrefabPart(NodePart((Component)Scripts.Get(missions, "_missionList"), "_slideList", "UI.Scripts.Parts.SlideListHView"),
                "_missionListCardView", "UI.Scripts.Parts.MissionListCardView");
            NodeHolds(card, "_rewardUnitThumbnailPartNode", "UI.Scripts.Parts.CommonUnitThumbnail");
            NodeHolds(card, "_rewardEquipThumbnailPartNode", "UI.Scripts.Parts.CommonEquipmentThumbnail");
            NodeHolds(card, "_rewardItemThumbnailPartNode", "UI.Scripts.Parts.CommonItemThumbnail");
            var shop = (Component)Scripts.Get(pageView, "_shopTab");
            ShopLines(NodePart(shop, "_slideListShopPartsNode", "UI.Scripts.Parts.Shop.SlideListShopView"));
            // The missions' guide character is its standing image, hidden until its Bind has loaded
            // the image and shows it: the character wakes bound.
            var navi = (Component)Scripts.Get(missions, "_naviCharacter");
            Set(navi, "_naviCharacterStandingImage", Add<Image>(navi.gameObject));
            navi.gameObject.SetActive(false);
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.LimitedQuestShopMissionTransition", page);

            // What a line bought for the event's currency gave is shown as a ticket's result (Scenes.Home).

            // The confirmation is the shop's own, bound to the event's line.
            var confirmation = Get(Child(popups, "PurchaseConfirmationTransition"), "UI.Scripts.PageTransitions.Shop.PurchaseConfirmationTransition");
            Transition(popups, "UI.Scripts.PageTransitions.EventLimitedQuest.LimitedQuestPurchaseConfirmationTransition",
                confirmation == null ? null : (GameObject)Scripts.Get(confirmation, "_pagePrefab"));
        }

        // A limited quest's card: its overlay while it can be opened.
        private static void LibraryQuestCard(Component card)
        {
            NodeHolds(card, "_unlockableOverlayNodeFactory", "UI.Scripts.Parts.LimitedQuest.LimitedQuestCardUnlockableOverlayView");
        }

        // A page's header plate: its home button goes home; its information button shows once a sub-tutorial binds it.
        private static void LibraryCategoryPlate(GameObject router, Component page, string nodeField)
        {
            SocialPlate(router, NodePart(page, nodeField, LIBRARY_CATEGORY_PLATE));
        }

        // The library's list of unit thumbnails in an infinite scroll, made by its controller from a
        // thumbnail prototype.
        private static void LibraryThumbnailScroll(Component slideList)
        {
            var scrollRect = Add<ScrollRect>(Child(slideList.gameObject, "ScrollRect"));
            var content = Child(scrollRect.gameObject, "Content");
            Add<RectTransform>(content);
            var scroll = Add(content, "UI.Scripts.Common.InfiniteScroll.InfiniteScroll");
            Set(scroll, "_parentScrollRect", scrollRect);
            var controller = Add(content, "UI.Scripts.Common.InfiniteScroll.Limited.ItemControllerLimited");
            var prototype = Prefab("UnitThumbnail", "UI.Scripts.Parts.CommonUnitThumbnail");
            Set(controller, "_itemPrototype", Add<RectTransform>(prototype));
            Replace(slideList, "_itemControllerLimited", controller);
        }

        // The equipment library: every equipment, as thumbnails in a scroll, each one's entry, and the sort
        // and filter (a sort key of three, the filters' toggles). Then the glossary.
        private static void BuildLibraryEquipmentAndWords(GameObject popups)
        {
            const string EQUIPMENT_VIEW = "UI.Scripts.SubPage.Library.EquipmentLibraryView";
            var equipment = Prefab("EquipmentLibraryView", EQUIPMENT_VIEW);
            var equipmentView = Get(equipment, EQUIPMENT_VIEW);
            Wire(equipmentView, "_popupAnimation");
            var slideList = (Component)Scripts.Get(equipmentView, "_slideList");
            var scrollRect = Add<ScrollRect>(Child(slideList.gameObject, "ScrollRect"));
            var content = Child(scrollRect.gameObject, "Content");
            Add<RectTransform>(content);
            Set(Add(content, "UI.Scripts.Common.InfiniteScroll.InfiniteScroll"), "_parentScrollRect", scrollRect);
            var controller = Add(content, "UI.Scripts.Common.InfiniteScroll.Limited.EquipmentThumbnailControllerLimited");
            Set(controller, "_itemPrototype", Add<RectTransform>(Prefab("EquipmentThumbnail", "UI.Scripts.Parts.CommonEquipmentThumbnail")));
            Replace(slideList, "_equipmentControllerLimited", controller);
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.EquipmentLibraryTransition", equipment);

            const string DETAIL_VIEW = "UI.Scripts.SubPage.Library.LibraryEquipmentDetailView";
            var detail = Prefab("LibraryEquipmentDetailView", DETAIL_VIEW);
            Wire(Get(detail, DETAIL_VIEW), "_popupAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.LibraryEquipmentDetailTransition", detail);

            const string SORT_VIEW = "UI.Scripts.SubPage.Library.SortFilterEquipmentLibraryView";
            var sort = Prefab("SortFilterEquipmentLibraryView", SORT_VIEW);
            var sortView = Get(sort, SORT_VIEW);
            Wire(sortView, "_popupAnimation");
            var sortKeys = Add<ToggleGroup>(Child(sort, "SortToggleGroup"));
            foreach (var key in new[] { "_defaultToggle", "_equipmentNameToggle", "_mainEffectToggle" })
            {
                ((Toggle)Scripts.Get(sortView, key)).group = sortKeys;
            }
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SortFilterEquipmentLibraryTransition", sort);

            // The glossary: a toggle for each initial's row (AToggle … AbcToggle), the words under a node
            // of each row in a scroll, each word a button from its prefab; the word chosen is shown beside.
            const string WORD_VIEW = "UI.Scripts.SubPage.Library.WordLibraryView";
            var words = Prefab("WordLibraryView", WORD_VIEW);
            var wordsView = Get(words, WORD_VIEW);
            Wire(wordsView, "_popupAnimation");
            var wordList = NodePart(wordsView, "_slideListWordLibraryNode", "UI.Scripts.Parts.Library.SlideListWordLibraryView");
            PrefabPart(wordList, "_wordButton", "UI.Scripts.Parts.WordButtonView");
            var wordScroll = (ScrollRect)Scripts.Get(wordList, "_scrollRect");
            var wordContent = Add<RectTransform>(Child(wordScroll.gameObject, "Content"));
            Scripts.Set(wordScroll, "_content", wordContent);
            foreach (var row in System.Enum.GetValues(Scripts.Find("UI.Scripts.UIEnum.LibraryIndexType")))
            {
                LibraryPair(Scripts.Get(wordsView, "_toggleMap"), row, "Toggle", Add<Toggle>(Child(words, "ToggleMap/" + row)));
                LibraryPair(Scripts.Get(wordList, "_toggleMap"), row, "GameObject", Child(wordContent.gameObject, row.ToString()));
            }
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.WordLibraryTransition", words);
        }

        // An entry of a map's TogglePairs: the row's type and what stands for it.
        private static void LibraryPair(object map, object type, string field, object value)
        {
            var pairs = (System.Collections.IList)map.GetType().GetField("TogglePairs").GetValue(map);
            var pair = System.Activator.CreateInstance(pairs.GetType().GetGenericArguments()[0], true);
            pair.GetType().GetField("Type").SetValue(pair, type);
            pair.GetType().GetField(field).SetValue(pair, value);
            pairs.Add(pair);
        }
    }
}
