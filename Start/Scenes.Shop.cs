using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The shop, reached from the home page's shop button (MyPageView._shopButton, pressed at
    /// PageRouter/MyPageView/ShopButton): the shop page, the paid currency shop's lines, the buy's
    /// confirmation and its result, the paid currency's own lines and the age check before them.
    /// </summary>
    public static partial class Scenes
    {
        private const string SHOP_MAIN_VIEW = "UI.Scripts.Page.ShopMainView";
        private const string SHOP_MAIN_CURRENCY_VIEW = "UI.Scripts.SubPage.Shop.ShopMainCurrencyView";
        private const string SHOP_PURCHASE_CONFIRMATION_VIEW = "UI.Scripts.SubPage.Shop.PurchaseConfirmationView";
        private const string SHOP_MAIN_CURRENCY_PURCHASE_VIEW = "UI.Scripts.SubPage.Shop.ShopMainCurrencyPurchaseView";
        private const string SHOP_AGE_VERIFICATION_VIEW = "UI.Scripts.SubPage.Shop.AgeVerificationView";
        private const string SHOP_CURRENCY_VIEW = "UI.Scripts.SubPage.Shop.ShopCurrencyView";
        private const string SHOP_ETHER_LIST_VIEW = "UI.Scripts.SubPage.Shop.ShopEtherExchangeListView";
        private const string SHOP_ETHER_CONFIRM_VIEW = "UI.Scripts.SubPage.Shop.EtherExchangeConfirmView";

        // The sizes of an ether (EtherSizeType: small, medium, large).
        private const int SHOP_ETHER_SIZES = 3;

        // The height of a picker wheel's line.
        private const float SHOP_WHEEL_ITEM_HEIGHT = 40f;

        static partial void BuildShopPages(GameObject router, GameObject popups)
        {
            // The shop page: each part made by a node factory holds the view the page binds on it.
            var main = Prefab("ShopMainView", SHOP_MAIN_VIEW);
            var mainView = Get(main, SHOP_MAIN_VIEW);
            // The plate: its home button goes home, its sub-tutorial button sleeps until a page binds it.
            SocialPlate(router, NodePart(mainView, "_categoryPlateNode", "UI.Scripts.Parts.Common.CategoryPlateView"));
            NodeHolds(mainView, "_havePointHeaderCurrencyNode", "UI.Scripts.Parts.HavePointHeaderMainCurrencyView");
            NodeHolds(mainView, "_havePointHeaderSubCurrencyNode", "UI.Scripts.Parts.HavePointHeaderSubCurrencyView");
            NodeHolds(mainView, "_havePointHeaderArenaNode", "UI.Scripts.Parts.HavePointHeaderArenaCoinView");
            // The banner slides between three images: the one before, the one shown, the one after.
            var banner = NodePart(mainView, "_shopBannerNode", "UI.Scripts.Parts.BannerSlideA");
            Set(banner, "SlideImages", new[] { ShopImage(banner, "SlideImage0"), ShopImage(banner, "SlideImage1"), ShopImage(banner, "SlideImage2") });
            // The shops' buttons: the paid currency shop is pressed at
            // PageRouter/ShopMainView/MainCurrencyButtonNode/Prefab(Clone)/MainCurrencyButton.
            NodeHolds(mainView, "_mainCurrencyPurchaseButtonNode", "UI.Scripts.Parts.MainCurrencyPurchaseButtonView");
            NodeHolds(mainView, "_mainCurrencyButtonNode", "UI.Scripts.Parts.MainCurrencyButtonView");
            NodeHolds(mainView, "_subCurrencyButtonNode", "UI.Scripts.Parts.SubCurrencyButtonView");
            NodeHolds(mainView, "_arenaCoinButtonNode", "UI.Scripts.Parts.ArenaCoinButtonView");
            NodeHolds(mainView, "_etherButtonNode", "UI.Scripts.Parts.EtherButtonView");
            NodeHolds(mainView, "_eventButtonNode", "UI.Scripts.Parts.EventButtonView");
            Transition(router, "UI.Scripts.PageTransitions.Shop.ShopMainTransition", main);
            // The guides of the shop and the missions are prefabs in a bundle (NaviCharaLoader.LoadPrefab),
            // which the page takes its view from.
            AssetBundles.AssetBundleManager.RegisterBundles("navichara/", NaviChara);

            // The paid currency shop: its bargain and item lists, a line each with its buy button.
            var mainCurrency = Prefab("ShopMainCurrencyView", SHOP_MAIN_CURRENCY_VIEW);
            var mainCurrencyView = Get(mainCurrency, SHOP_MAIN_CURRENCY_VIEW);
            Wire(mainCurrencyView, "_popupAnimation");
            ShopLines(NodePart(mainCurrencyView, "_slideList", "UI.Scripts.Parts.Shop.SlideListShopView"));
            ShopLines(NodePart(mainCurrencyView, "_slideListItem", "UI.Scripts.Parts.Shop.SlideListShopView"));
            Transition(popups, "UI.Scripts.PageTransitions.Shop.ShopMainCurrencyTransition", mainCurrency);

            // The buy's confirmation: what is bought, what it costs, the purchase button.
            var confirmation = Prefab("PurchaseConfirmationView", SHOP_PURCHASE_CONFIRMATION_VIEW);
            var confirmationView = Get(confirmation, SHOP_PURCHASE_CONFIRMATION_VIEW);
            Wire(confirmationView, "_popupAnimation");
            // What is bought shows as a large line of its kind, each with its thumbnail.
            NodeHolds(NodePart(confirmationView, "_characterNode", "UI.Scripts.Parts.CharacterListLargeView"),
                "_characterThumbnailNode", "UI.Scripts.Parts.CommonUnitThumbnail");
            NodeHolds(NodePart(confirmationView, "_equipmentNode", "UI.Scripts.Parts.EquipmentListLargeView"),
                "_equipmentThumbnailNode", "UI.Scripts.Parts.CommonEquipmentThumbnail");
            NodeHolds(NodePart(confirmationView, "_itemNode", "UI.Scripts.Parts.Gacha.ItemListNodeGetView"),
                "_itemThumbnaiNode", "UI.Scripts.Parts.CommonItemThumbnail");
            Transition(popups, "UI.Scripts.PageTransitions.Shop.PurchaseConfirmationTransition", confirmation);

            // The paid currency's lines, bought through the store (the billing stand-in).
            var purchase = Prefab("ShopMainCurrencyPurchaseView", SHOP_MAIN_CURRENCY_PURCHASE_VIEW);
            var purchaseView = Get(purchase, SHOP_MAIN_CURRENCY_PURCHASE_VIEW);
            Wire(purchaseView, "_popupAnimation");
            ShopLines(NodePart(purchaseView, "_slideList", "UI.Scripts.Parts.Shop.SlideListShopView"));
            Transition(popups, "UI.Scripts.PageTransitions.Shop.ShopMainCurrencyPurchaseTransition", purchase);

            // Before the first store purchase the player gives a birth year and month, each on a
            // wheel of its entries ("-" first, then the months, or the years back to the oldest).
            var age = Prefab("AgeVerificationView", SHOP_AGE_VERIFICATION_VIEW);
            var ageView = Get(age, SHOP_AGE_VERIFICATION_VIEW);
            Wire(ageView, "_popupAnimation");
            if (ageView != null)
            {
                var months = ShopConst(ageView, "MAX_MONTH") + ShopConst(ageView, "SET_LIST_NUM");
                var years = DateTime.Today.Year - ShopConst(ageView, "OLD_YEAR") + ShopConst(ageView, "SET_OLD_YEAR_NUM") + ShopConst(ageView, "SET_LIST_NUM");
                ShopWheel(ageView, "_monthScrollRect", "MonthSelectPicker", months);
                ShopWheel(ageView, "_yearsScrollRect", "YearSelectPicker", years);
            }
            Transition(popups, "UI.Scripts.PageTransitions.Shop.AgeVerificationTransiton", age);

            // The sub-currency and arena-coin shops: one view, a tab each of summon tickets and items (lines at
            // PopupController/ShopSubCurrencyView/SlideListItemNode/Prefab(Clone)/PartsNode/ShopListView(Clone)).
            ShopCurrencyShop(popups, "ShopSubCurrencyView", "UI.Scripts.PageTransitions.Shop.ShopSubCurrencyTransition");
            ShopCurrencyShop(popups, "ShopArenaCoinView", "UI.Scripts.PageTransitions.Shop.ShopArenaCoinTransition");

            // The ether exchange: a thumbnail an ether (tapped at
            // PopupController/ShopEtherExchangeListView/EtherListNode1/Prefab(Clone)/InputActionEventTrigger), the chosen
            // ether's exchange below it, a line for each other size with its count buttons, then its confirmation.
            var ethers = Prefab("ShopEtherExchangeListView", SHOP_ETHER_LIST_VIEW);
            var ethersView = Get(ethers, SHOP_ETHER_LIST_VIEW);
            Wire(ethersView, "_popupAnimation", "_subPageBaseAnimator");
            ShopNodes(ethersView, "_etherListNode", SHOP_ETHER_SIZES, "UI.Scripts.Parts.CommonItemThumbnail");
            var exchange = (Component)Scripts.Get(ethersView, "_etherExchangeView");
            Wire(exchange, "_animator");
            NodeHolds(exchange, "_selectEtherNode", "UI.Scripts.Parts.CommonItemThumbnail");
            foreach (var line in ShopNodes(exchange, "_etherExchangeNode", SHOP_ETHER_SIZES - 1, "UI.Scripts.Parts.EtherExchangeView"))
            {
                NodeHolds(line, "_etherImageNode", "UI.Scripts.Parts.CommonItemThumbnail");
            }
            // An icon of each size in each of its two colours, the gold icons, and each figure in its two colours.
            ShopArray(exchange, "_exchangeRateImage", SHOP_ETHER_SIZES * 2);
            ShopArray(exchange, "_goldIconImage", 2);
            ShopArray(exchange, "_afterHaveEtherNumberText", 2);
            ShopArray(exchange, "_requireGoldText", 2);
            Transition(popups, "UI.Scripts.PageTransitions.Shop.ShopEtherExchangeTransiton", ethers);

            // The exchange's confirmation: what is made, the two sizes given for it; ChangeButton exchanges.
            var etherConfirm = Prefab("EtherExchangeConfirmView", SHOP_ETHER_CONFIRM_VIEW);
            var etherConfirmView = Get(etherConfirm, SHOP_ETHER_CONFIRM_VIEW);
            Wire(etherConfirmView, "_popupAnimation");
            NodeHolds(NodePart(etherConfirmView, "_itemListNode", "UI.Scripts.Parts.Gacha.ItemListNodeGetView"),
                "_itemThumbnaiNode", "UI.Scripts.Parts.CommonItemThumbnail");
            ShopArray(etherConfirmView, "_twoEtherIconImage", 2);
            ShopArray(etherConfirmView, "_twoEtherText", 2);
            ShopArray(etherConfirmView, "_twoEtherAfterText", 2);
            Transition(popups, "UI.Scripts.PageTransitions.Shop.EtherExchangeConfirmTransition", etherConfirm);
        }

        // An array field of UI parts (images, texts), one child each: "_goldIconImage" holds GoldIconImage0, GoldIconImage1...
        private static void ShopArray(Component script, string field, int count)
        {
            var type = Scripts.Get(script, field).GetType().GetElementType();
            var array = Array.CreateInstance(type, count);
            for (var i = 0; i < count; i++)
            {
                var child = Child(script.gameObject, field.Substring(1, 1).ToUpperInvariant() + field.Substring(2) + i);
                Add<RectTransform>(child);
                array.SetValue(child.GetComponent(type) ?? child.AddComponent(type), i);
            }
            Set(script, field, array);
        }

        // An array field of node factories, one child each (EtherListNode0...), each making the given part; the parts.
        private static Component[] ShopNodes(Component script, string field, int count, string typeName)
        {
            var nodes = Array.CreateInstance(Scripts.Find("UI.Scripts.Utils.NodeFactory"), count);
            var parts = new Component[count];
            for (var i = 0; i < count; i++)
            {
                var node = Add(Child(script.gameObject, field.Substring(1, 1).ToUpperInvariant() + field.Substring(2) + i), "UI.Scripts.Utils.NodeFactory");
                var prefab = (GameObject)Scripts.Get(node, "Prefab");
                parts[i] = Get(prefab, typeName) ?? Add(prefab, typeName);
                nodes.SetValue(node, i);
            }
            Set(script, field, nodes);
            return parts;
        }

        // A shop of lines paid in a currency of its own: its summon ticket and item lists.
        private static void ShopCurrencyShop(GameObject popups, string name, string transition)
        {
            var shop = Prefab(name, SHOP_CURRENCY_VIEW);
            var shopView = Get(shop, SHOP_CURRENCY_VIEW);
            Wire(shopView, "_popupAnimation");
            ShopLines(NodePart(shopView, "_slideListSummonTicketNode", "UI.Scripts.Parts.Shop.SlideListShopView"));
            ShopLines(NodePart(shopView, "_slideListItemNode", "UI.Scripts.Parts.Shop.SlideListShopView"));
            Transition(popups, transition, shop);
        }

        // A guide's prefab, by its asset name: the shop's or the missions'; the other guides stay blank.
        private static UnityEngine.Object NaviChara(string assetName)
        {
            if (assetName.StartsWith("NaviCharacterMission"))
            {
                return Prefab(assetName, "UI.Scripts.Parts.Mission.MissionNaviCharaView");
            }
            return assetName.StartsWith("NaviCharacterShop") ? Prefab(assetName, "UI.Scripts.Parts.Shop.ShopNaviCharaView") : null;
        }

        private static Image ShopImage(Component script, string name)
        {
            return Add<Image>(Child(script.gameObject, name));
        }

        private static int ShopConst(Component script, string name)
        {
            return (int)script.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        // A picker wheel: its content holds an item (the picker's entry shown on a Text) for each entry,
        // one under the other as the wheel's layout places them.
        private static void ShopWheel(Component script, string field, string itemTypeName, int count)
        {
            var wheel = (ScrollRect)Scripts.Get(script, field);
            var content = Add<RectTransform>(Child(wheel.gameObject, "Content"));
            Scripts.Set(wheel, "_content", content);
            for (var i = 0; i < count; i++)
            {
                var item = Child(content.gameObject, "Item" + i);
                Add<Text>(item);
                Add(item, itemTypeName);
                item.transform.localPosition = new Vector3(0f, -i * SHOP_WHEEL_ITEM_HEIGHT, 0f);
            }
        }

        // A shop's list: each line is made from the line view, holding a thumbnail of each kind.
        private static void ShopLines(Component slideList)
        {
            var line = PrefabPart(slideList, "_shopListView", "UI.Scripts.Parts.Shop.ShopListView");
            PrefabPart(line, "_characterThumbnail", "UI.Scripts.Parts.CommonUnitThumbnail");
            PrefabPart(line, "_equipmentThumbnail", "UI.Scripts.Parts.CommonEquipmentThumbnail");
            PrefabPart(line, "_itemThumbnail", "UI.Scripts.Parts.CommonItemThumbnail");
            // Where the thumbnail goes, by kind: character, equipment, item.
            Set(line, "_partsNode", new[] { Child(line.gameObject, "CharacterNode"), Child(line.gameObject, "EquipmentNode"), Child(line.gameObject, "ItemNode") });
        }
    }
}
