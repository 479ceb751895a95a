using Picker;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The gacha, reached from the home page's gacha button (MyPageView._gachaButton, pressed at
    /// PageRouter/MyPageView/GachaButton): the gacha page, the draw's confirmations and its result.
    /// </summary>
    public static partial class Scenes
    {
        private const string GACHA_MAIN_VIEW = "UI.Scripts.Page.GachaMainView";

        // The most draws made at once (a ten-draw): the show and the result have a slot for each.
        private const int DRAWS_AT_MOST = 10;

        static partial void BuildGachaPages(GameObject router, GameObject popups)
        {
            // The gacha page: each part made by a node factory holds the view the page looks up on it.
            var main = Prefab("GachaMainView", GACHA_MAIN_VIEW);
            var mainView = Get(main, GACHA_MAIN_VIEW);
            NodeHolds(mainView, "_categoryPlateNode", "UI.Scripts.Parts.Common.CategoryPlateView");
            // The plate's sub-tutorial button sleeps until a page binds it (its Start reads what Bind gives).
            var plate = NodePart(mainView, "_categoryPlateNode", "UI.Scripts.Parts.Common.CategoryPlateView");
            ((Component)Scripts.Get(plate, "_informationButtonView")).gameObject.SetActive(false);
            // Its home button goes to the home page through its controller, as its prefab does (nothing takes the plate's click otherwise).
            var home = Get(Child(router, "MypageTransition"), "UI.Scripts.PageTransitions.Mypage.MypageTransition");
            Set(Add(((Component)Scripts.Get(plate, "_mypageButton")).gameObject, "UI.Scripts.Parts.ButtonController"), "_transition", home);
            NodeHolds(mainView, "_havePointHeaderMainCurrencyNode", "UI.Scripts.Parts.HavePointHeaderMainCurrencyView");
            NodeHolds(mainView, "_havePointHeaderGoldNode", "UI.Scripts.Parts.HavePointHeaderGoldView");
            NodeHolds(mainView, "_scrollViewNode", "UI.Scripts.Parts.Gacha.GachaBannerScrollView");
            GachaBannerScroll(NodePart(mainView, "_scrollViewNode", "UI.Scripts.Parts.Gacha.GachaBannerScrollView"));
            NodeHolds(mainView, "_pickupInfoCharaNode", "UI.Scripts.Parts.Gacha.GachaPickupCharacterInformationView");
            NodeHolds(mainView, "_pickupInfoEquipNode", "UI.Scripts.Parts.Gacha.GachaPickupEquipmentInfomationView");
            // The pickup art slides in and out by the animator on its image.
            var characterPickup = NodePart(mainView, "_pickupInfoCharaNode", "UI.Scripts.Parts.Gacha.GachaPickupCharacterInformationView");
            Add<Animator>(((Component)Scripts.Get(Scripts.Get(characterPickup, "_characterBaseView"), "_characterBaseImage")).gameObject);
            var equipmentPickup = NodePart(mainView, "_pickupInfoEquipNode", "UI.Scripts.Parts.Gacha.GachaPickupEquipmentInfomationView");
            Add<Animator>(((Component)Scripts.Get(equipmentPickup, "_pageInnerEquipmentImage")).gameObject);
            // The banner's draw buttons: pressed at PageRouter/GachaMainView/GachaVisualNode/Prefab(Clone)/DrawGachaButton1.
            NodeHolds(mainView, "_gachaVisualNode", "UI.Scripts.Parts.Gacha.GachaVisualView");
            Transition(router, "UI.Scripts.PageTransitions.Gacha.GachaMainTransition", main);

            // The rates of the gacha shown (EmissionRateButton): two images of its category's rates; CloseButton closes it.
            var rates = Prefab("EmissionRateView", "UI.Scripts.SubPage.Gacha.EmissionRateView");
            Wire(Get(rates, "UI.Scripts.SubPage.Gacha.EmissionRateView"), "_popupAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.EmissionRateTransition", rates);

            // The draw's first confirmation: its draw button (a node's Button with its label),
            // pressed at PopupController/GachaConfirmationView/PopupSelectionButtonGacha1PartsNode/Prefab(Clone).
            var confirmation = Prefab("GachaConfirmationView", "UI.Scripts.SubPage.Gacha.GachaConfirmationView");
            var confirmationView = Get(confirmation, "UI.Scripts.SubPage.Gacha.GachaConfirmationView");
            Wire(confirmationView, "_popupAnimation");
            var drawButton = (GameObject)Scripts.Get(Scripts.Get(confirmationView, "_popupSelectionButtonGacha1PartsNode"), "Prefab");
            Add<Button>(drawButton);
            Add<Text>(Child(drawButton, "Text"));
            Transition(popups, "UI.Scripts.PageTransitions.Gacha.GachaConfirmationTransition", confirmation);

            // What the draw takes: PopupController/ConsumptionConfirmGachaView/OkButton draws.
            var consumption = Prefab("ConsumptionConfirmGachaView", "UI.Scripts.SubPage.Gacha.ConsumptionConfirmGachaView");
            Wire(Get(consumption, "UI.Scripts.SubPage.Gacha.ConsumptionConfirmGachaView"), "_popupAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.ConsumptionConfirmGachaTransition", consumption);

            // The draw's show, a card a draw: SkipButton goes straight to the result, TapNode plays it.
            var show = Prefab("GachaAnimationDesignatedView", "UI.Scripts.SubPage.GachaAnimationDesignatedView");
            var showView = Get(show, "UI.Scripts.SubPage.GachaAnimationDesignatedView");
            Wire(showView, "_animator", "_popupAnimation");
            foreach (var background in new[] { "_backgroundChara", "_backgroundEquip" })
            {
                var backgroundPrefab = Resources.CreatePrefab(background.Substring(1));
                Add<Animator>(backgroundPrefab);
                Add(backgroundPrefab, "UI.Scripts.SubPage.Gacha.GachaBackGroundView");
                Set(showView, background, backgroundPrefab);
            }
            Set(showView, "_gachaRarityCard", Resources.CreatePrefab("GachaRarityCard"));
            Slots(showView, "_gachaRarityCardPartsNode", "GachaRarityCardPartsNode", DRAWS_AT_MOST);
            Slots(showView, "_spriteAnimationBlue", "SpriteAnimationBlue", DRAWS_AT_MOST);
            Slots(showView, "_spriteAnimationRed", "SpriteAnimationRed", DRAWS_AT_MOST);
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.GachaAnimationDesignatedTransition", show);

            // The result: a thumbnail a draw; PageBackButton goes back to the gacha page.
            var result = Prefab("GachaResultView", "UI.Scripts.SubPage.Gacha.GachaResultView");
            var resultView = Get(result, "UI.Scripts.SubPage.Gacha.GachaResultView");
            Wire(resultView, "_popupAnimation");
            Add((GameObject)Scripts.Get(resultView, "_gachaResultThumbnail"), "UI.Scripts.Parts.Gacha.GachaResultThumbnailIndicationView");
            Slots(resultView, "_gachaResultThumbnailPartsNode", "GachaResultThumbnailPartsNode", DRAWS_AT_MOST);
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.GachaResultTransition", result);
        }

        // The slots of a list field, one for each of the most draws made at once.
        private static void Slots(Component script, string listField, string name, int count)
        {
            var list = (System.Collections.IList)Scripts.Get(script, listField);
            for (var i = 0; i < count; i++)
            {
                list.Add(Child(script.gameObject, name + i));
            }
        }

        /// <summary>
        /// The banner carousel: its picker's one column is the scroll rect beside it, whose content
        /// takes a banner view per gacha.
        /// </summary>
        private static void GachaBannerScroll(Component view)
        {
            var scrollRect = (PickerScrollRect)Scripts.Get(view, "_pickerScrollRect");
            scrollRect.layout = RectTransform.Axis.Horizontal;
            Scripts.Set(scrollRect, "_content", Add<RectTransform>(Child(scrollRect.gameObject, "Content")));
            Scripts.Set(Scripts.Get(view, "_pickerObject"), "_columns", new[] { scrollRect });
            Add((GameObject)Scripts.Get(view, "_bannarPrefab"), "UI.Scripts.Parts.Notice.EventBannarView");
        }
    }
}
