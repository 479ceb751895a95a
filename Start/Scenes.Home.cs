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
            NodeHolds(Get(receipt, "UI.Scripts.SubPage.Present.ReceiptListView"), "_nodeFactory", "UI.Scripts.Parts.SlideListResultItemView");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubReceiptListTransition", receipt);

            // The missions: a tab each for daily, weekly and beginner missions, each a list of cards.
            var mission = Prefab("MissionListView", MISSION_LIST_VIEW);
            var missionView = Get(mission, MISSION_LIST_VIEW);
            Wire(missionView, "_openCloseAnimator");
            foreach (var tab in new[] { "_dailyMissionList", "_weeklyMissionList", "_beginnerMissionList" })
            {
                var tabView = (Component)Scripts.Get(missionView, tab);
                PrefabPart(NodePart(tabView, "_slideList", "UI.Scripts.Parts.SlideListHView"), "_missionListCardView", "UI.Scripts.Parts.MissionListCardView");
            }
            Transition(popups, "UI.Scripts.PageTransitions.Mission.MissionListTransition", mission);

            // The home page's present button opens the box through the button's controller, as its prefab does.
            var homeView = Get((GameObject)Scripts.Get(Get(Child(router, "MypageTransition"), "UI.Scripts.PageTransitions.Mypage.MypageTransition"), "_pagePrefab"),
                "UI.Scripts.PageViewModels.Mypage.MyPageView");
            var presentButton = (GameObject)Scripts.Get(Scripts.Get(homeView, "_presentButtonData"), "ChildPrefab");
            Set(Add(presentButton, "UI.Scripts.Parts.ButtonController"), "_transition", presentTransition);
        }

        // The part that a node factory's prefab holds.
        private static Component NodePart(Component script, string nodeField, string typeName)
        {
            NodeHolds(script, nodeField, typeName);
            return Get((GameObject)Scripts.Get(Scripts.Get(script, nodeField), "Prefab"), typeName);
        }

        // A script's field that holds a prefab's part (a list's card, a card's thumbnail): the
        // prefab, holding it, in place of the blank child the field was wired to.
        private static Component PrefabPart(Component script, string field, string typeName)
        {
            var blank = Scripts.Get(script, field) as Component;
            if (blank != null)
            {
                Object.DestroyImmediate(blank.gameObject);
            }
            var part = Get(Prefab(field.TrimStart('_'), typeName), typeName);
            Set(script, field, part);
            return part;
        }
    }
}
