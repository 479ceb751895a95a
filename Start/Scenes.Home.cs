using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The popups the home page's buttons open: the present box (its list, receive all, and the
    /// received list) and the missions (their tabs and cards, each with its receive button).
    /// </summary>
    public static partial class Scenes
    {
        private const string PRESENT_MAIN_VIEW = "UI.Scripts.SubPage.Present.PresentMainView";
        private const string FIRST_UNIT_VIEW = "UI.Scripts.PageViewModels.Popup.SubPage.SubPageFirstAvailableCharaView";
        private const string MISSION_LIST_VIEW = "UI.Scripts.Parts.MissionListView";

        static partial void BuildHomePopups(GameObject router, GameObject popups)
        {
            // The present box: three tab lists of present cards and the pager under them.
            var present = Prefab("PresentMainView", PRESENT_MAIN_VIEW);
            var presentView = Get(present, PRESENT_MAIN_VIEW);
            Wire(presentView, "_openCloseAnimation");
            // The tabs' badges show the notice icon's sprite.
            Add<Image>((GameObject)Scripts.Get(presentView, "_presentBadge"));
            Add<Image>((GameObject)Scripts.Get(presentView, "_summonTicketBadge"));
            foreach (var list in new[] { "_presentItemSlideList", "_summonTicketSlideList", "_receivedHistorySlideList" })
            {
                var slideList = NodePart(presentView, list, "UI.Scripts.Parts.SlideListIView");
                // Each card is made from a card prefab, holding a thumbnail prefab of each kind.
                var card = PrefabPart(slideList, "_presentListCardView", "UI.Scripts.Parts.PresentListCardView");
                PrefabPart(card, "_characterThumbnail", "UI.Scripts.Parts.CommonUnitThumbnail");
                PrefabPart(card, "_equipmentThumbnail", "UI.Scripts.Parts.CommonEquipmentThumbnail");
                PrefabPart(card, "_itemThumbnail", "UI.Scripts.Parts.CommonItemThumbnail");
                // An item's thumbnail is placed by the node's RectTransform.
                Add<RectTransform>((GameObject)Scripts.Get(card, "_presentThumbnailPartsNode"));
            }
            // The box opens on its present tab; the other tabs' lists wait hidden until their tab is chosen.
            ((Component)Scripts.Get(presentView, "_summonTicketSlideList")).gameObject.SetActive(false);
            ((Component)Scripts.Get(presentView, "_receivedHistorySlideList")).gameObject.SetActive(false);
            var presentTransition = Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubPresentMainTransition", present);

            // What was received, listed after a receive.
            var receipt = Prefab("ReceiptListView", "UI.Scripts.SubPage.Present.ReceiptListView");
            ResultList(NodePart(Get(receipt, "UI.Scripts.SubPage.Present.ReceiptListView"), "_nodeFactory", "UI.Scripts.Parts.SlideListResultItemView"));
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubReceiptListTransition", receipt);

            FirstUnitPopup(popups);

            // A choice ticket's choices: a list of subjects, each with a thumbnail of its kind, the chosen
            // one's detail, and DetermineButton to take it.
            var choice = Prefab("SelectScreenView", "UI.Scripts.SubPage.SelectScreenView");
            var choiceView = Get(choice, "UI.Scripts.SubPage.SelectScreenView");
            Wire(choiceView, "_popupAnimation");
            var subject = PrefabPart(NodePart(choiceView, "_sildeList", "UI.Scripts.Parts.SlideListSelectScreenView"),
                "_selectSubjectPrefab", "UI.Scripts.Parts.SelectScreen.SelectSubjectView");
            NodeHolds(subject, "_charaThmbnailNode", "UI.Scripts.Parts.CommonUnitThumbnail");
            NodeHolds(subject, "_equipThmbnailNode", "UI.Scripts.Parts.CommonEquipmentThumbnail");
            NodeHolds(subject, "_itemThmbnailNode", "UI.Scripts.Parts.CommonItemThumbnail");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SelectScreenTransition", choice);

            // What a ticket gave (a unit, equipment or an item), one popup each: a tap on the popup
            // closes it once its show is over.
            foreach (var kind in new[] { "Character", "Equipment", "Item" })
            {
                var typeName = "UI.Scripts.SubPage.LotteryTicket.LotteryTicketGet" + kind + "View";
                var got = Prefab("LotteryTicketGet" + kind + "View", typeName);
                var gotView = Get(got, typeName);
                Wire(gotView, "_popupAnimation", "_animator");
                Replace(gotView, "_clickTrigger", Add<ObservablePointerClickTrigger>(got));
                Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubPageLotteryTicketGet" + kind + "Transition", got);
            }

            // The missions: a tab each for daily, weekly and beginner missions, each a list of cards.
            var mission = Prefab("MissionListView", MISSION_LIST_VIEW);
            var missionView = Get(mission, MISSION_LIST_VIEW);
            Wire(missionView, "_openCloseAnimator");
            foreach (var tab in new[] { "_dailyMissionList", "_weeklyMissionList", "_beginnerMissionList" })
            {
                var tabView = (Component)Scripts.Get(missionView, tab);
                var card = PrefabPart(NodePart(tabView, "_slideList", "UI.Scripts.Parts.SlideListHView"), "_missionListCardView", "UI.Scripts.Parts.MissionListCardView");
                NodeHolds(card, "_rewardUnitThumbnailPartNode", "UI.Scripts.Parts.CommonUnitThumbnail");
                NodeHolds(card, "_rewardEquipThumbnailPartNode", "UI.Scripts.Parts.CommonEquipmentThumbnail");
                NodeHolds(card, "_rewardItemThumbnailPartNode", "UI.Scripts.Parts.CommonItemThumbnail");
            }
            Transition(popups, "UI.Scripts.PageTransitions.Mission.MissionListTransition", mission);

            // The home page's present button opens the box through the button's controller, as its prefab does.
            var homeView = HomeView(router);
            var presentButton = (GameObject)Scripts.Get(Scripts.Get(homeView, "_presentButtonData"), "ChildPrefab");
            Set(Add(presentButton, "UI.Scripts.Parts.ButtonController"), "_transition", presentTransition);
        }

        // A unit received for the first time is introduced, a tap on the popup going through its lines.
        private static void FirstUnitPopup(GameObject popups)
        {
            var firstUnit = Prefab("SubPageFirstAvailableCharaView", FIRST_UNIT_VIEW);
            var firstUnitView = Get(firstUnit, FIRST_UNIT_VIEW);
            Wire(firstUnitView, "_animator");
            if (firstUnitView != null)
            {
                // The typing runs on the message's Text; the tap is taken on the popup itself.
                var message = (Text)Scripts.Get(firstUnitView, "_messageText");
                Replace(firstUnitView, "_textTyping", Add(message.gameObject, "UI.Scripts.PageViewModels.Popup.SubPage.TextTyping"));
                Replace(firstUnitView, "_clickTrigger", Add<ObservablePointerClickTrigger>(firstUnit));
            }
            Transition(popups, "UI.Scripts.PageTransitions.Present.SubPageFirstAvailableCharaTransition", firstUnit);
        }

        // A list of what was received: each kind's node shows its thumbnail.
        private static void ResultList(Component list)
        {
            NodeHolds((Component)Scripts.Get(list, "UnitNodePrefab"), "Thumbnail", "UI.Scripts.Parts.CommonUnitThumbnail");
            NodeHolds((Component)Scripts.Get(list, "EquipmentNodePrefab"), "Thumbnail", "UI.Scripts.Parts.CommonEquipmentThumbnail");
            NodeHolds((Component)Scripts.Get(list, "ItemNodePrefab"), "Thumbnail", "UI.Scripts.Parts.CommonItemThumbnail");
        }

        // A script's field that holds a prefab's part (a list's card, a card's thumbnail): the prefab, holding it.
        private static Component PrefabPart(Component script, string field, string typeName)
        {
            var part = Get(Prefab(char.ToUpperInvariant(field[1]) + field.Substring(2), typeName), typeName);
            Replace(script, field, part);
            return part;
        }

        // Sets a field wired to a blank child to the given part instead, without the blank.
        private static void Replace(Component script, string field, Component part)
        {
            var blank = Scripts.Get(script, field) as Component;
            if (blank != null && blank.gameObject != script.gameObject)
            {
                Object.DestroyImmediate(blank.gameObject);
            }
            Set(script, field, part);
        }
    }
}
