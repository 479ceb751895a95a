using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// Equipment, reached from the home page's equipment button (MyPageView._equipButton, pressed at
    /// PageRouter/MyPageView/EquipButton): the equipment menu, the list with its sort, a piece's detail
    /// and lock, more slots, equipping a unit, the enhance and the sale. And the items, reached from the
    /// other menu's item button, with the AP shortage popup a quest card opens to use an AP potion.
    /// </summary>
    public static partial class Scenes
    {
        private const string INDEX_EQUIP = "UI.Scripts.SubPage.IndexEquip";
        private const string EQUIPMENT_LIST_VIEW = "UI.Scripts.PageViewModels.Equipment.EquipmentListView";
        private const string EQUIPMENT_SORT_VIEW = "UI.Scripts.PageViewModels.Popup.SubPage.SortFilterEquipmentView";
        private const string EQUIP_SET_VIEW = "UI.Scripts.Page.View.EquipSetView";
        private const string EQUIPMENT_CHANGE_VIEW = "UI.Scripts.SubPage.EquipmentChangeView";
        private const string EQUIPMENT_ENHANCE_VIEW = "UI.Scripts.PageViewModels.Equipment.EquipmentEnhanceListView";
        private const string EQUIPMENT_ENHANCE_VIEW_MODEL = "UI.Scripts.PageViewModels.Equipment.Enhance.EquipmentEnhanceViewModel";
        private const string EQUIPMENT_ENHANCE_RESULT_VIEW = "UI.Scripts.SubPage.Equipment.EquipmentEnhanceResultView";
        private const string EQUIPMENT_SALE_VIEW = "UI.Scripts.Page.Equipment.EquipmentSaleView";
        private const string EQUIPMENT_ATTENTION_VIEW = "UI.Scripts.SubPage.EquipmentGradeLockAttentionView";
        // The slots of the pieces chosen for a sale, and of its confirmation.
        private const int EQUIPMENT_SELECTED_SLOTS = 10;
        private const string EQUIP_FRAME_EXTENSION_VIEW = "UI.Scripts.SubPage.View.EquipFrameExtensionView";
        private const string ITEM_MAIN_VIEW = "UI.Scripts.Parts.Item.ItemMainView";
        private const string MAIN_CURRENCY_DETAIL_VIEW = "UI.Scripts.SubPage.Other.Item.MainCurrency.SubPageMainCurrencyDetailView";
        private const string AP_SHORTAGE_VIEW = "UI.Scripts.Parts.ApShortageView";
        private const string EQUIPMENT_DETAIL_VIEW = "UI.Scripts.PageViewModels.Popup.SubPage.EquipDetailAViewModel";

        static partial void BuildEquipmentPages(GameObject router, GameObject popups)
        {
            // The equipment menu: list, enhance, equip, sale.
            var menu = Prefab("IndexEquip", INDEX_EQUIP);
            Wire(Get(menu, INDEX_EQUIP), "PopupCanvas", "_openCloseAnimator");
            Transition(popups, "UI.Scripts.PageTransitions.Mypage.IndexEquipTransition", menu);

            // The list: a card for each piece held, the sort button and the slots' plus button.
            var list = Prefab("EquipmentListView", EQUIPMENT_LIST_VIEW);
            var listView = Get(list, EQUIPMENT_LIST_VIEW);
            EquipmentPlate(router, listView, "_categoryPlateViewNode");
            NodeHolds(listView, "_plusButtonViewNode", "UI.Scripts.Parts.PlusButtonView");
            EquipmentSlideList(listView, "_slideListF");
            EquipmentFooter(listView, "_footerA");
            Transition(router, "UI.Scripts.PageTransitions.Equipment.EquipmentListTransition", list);

            // The sort and filter.
            var sort = Prefab("SortFilterEquipmentView", EQUIPMENT_SORT_VIEW);
            var sortView = Get(sort, EQUIPMENT_SORT_VIEW);
            Wire(sortView, "PopupCanvas", "_sortFilterOpenCloseAnimattion");
            if (sortView != null)
            {
                // A toggle for each sort key (one of them on) and for each filter's value.
                EquipmentToggleMap(sortView, "_sortTypeMap", true);
                EquipmentToggleMap(sortView, "_mainEffectTypeMap", false);
                EquipmentToggleMap(sortView, "_gradeTypeMap", false);
                EquipmentToggleMap(sortView, "_subEffectTypeMap", false);
                EquipmentToggleMap(sortView, "_randomEffectTypeMap", false);
            }
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.EquipmentSortTransition", sort);

            // A piece's detail, with its lock toggle.
            var detail = Prefab("EquipDetailView", EQUIPMENT_DETAIL_VIEW);
            Wire(Get(detail, EQUIPMENT_DETAIL_VIEW), "PopupCanvas", "_equipDetailAOpenCloseAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.EquipmentDetailTransition", detail);

            // More slots, for the paid currency the popup shows.
            var extension = Prefab("EquipFrameExtensionView", EQUIP_FRAME_EXTENSION_VIEW);
            var extensionView = Get(extension, EQUIP_FRAME_EXTENSION_VIEW);
            Wire(extensionView, "PopupCanvas", "_popupAnimation");
            NodeHolds(extensionView, "_itemListNodeLargePartsNode", "UI.Scripts.Parts.ItemListNodeLargeView");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.EquipFrameExtensionTransition", extension);

            BuildEquipSet(router, popups);
            BuildEquipmentEnhance(router, popups);
            BuildEquipmentSale(router, popups);
            BuildItemPages(router, popups);
            BuildApShortage(popups);
        }

        // Equipping a unit: the units in a list, the chosen unit's four slots, each opening the list of
        // what it can wear.
        private static void BuildEquipSet(GameObject router, GameObject popups)
        {
            var set = Prefab("EquipSetView", EQUIP_SET_VIEW);
            var setView = Get(set, EQUIP_SET_VIEW);
            if (setView == null)
            {
                return;
            }
            Wire(setView, "_animator");
            EquipmentPlate(router, setView, "_categoryPlateNode");
            NodeHolds(setView, "_plusButtonEquipmentNode", "UI.Scripts.Parts.PlusButtonView");
            // The unit list is made by a node factory on its node.
            var units = Add((GameObject)Scripts.Get(setView, "_slideListDPartsNode"), "UI.Scripts.Utils.NodeFactory");
            UnitThumbnailScroll(Add((GameObject)Scripts.Get(units, "Prefab"), "UI.Scripts.Parts.SlideListDView"));
            EquipmentFooter(setView, "_footerA");
            Transition(router, "UI.Scripts.PageTransitions.Equipment.EquipSetTransition", set);

            // What a slot can wear: the list's node makes it, the list's scroll sits beside the node it clears.
            var change = Prefab("EquipmentChangeView", EQUIPMENT_CHANGE_VIEW);
            var changeView = Get(change, EQUIPMENT_CHANGE_VIEW);
            Wire(changeView, "PopupCanvas", "_popupAnimation");
            var changeList = NodePart(changeView, "_slideListViewNode", "UI.Scripts.Parts.SlideListEView");
            EquipmentCards(changeList, Add<ScrollRect>(Child(changeList.gameObject, "ScrollRect")));
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.EquipChangeTransition", change);
        }

        // Enhancing: the base chosen from the list, then its materials, the decision (a slot for each
        // material, the gold it costs), the enhance and its result.
        private static void BuildEquipmentEnhance(GameObject router, GameObject popups)
        {
            var enhance = Prefab("EquipmentEnhanceListView", EQUIPMENT_ENHANCE_VIEW);
            var enhanceView = Get(enhance, EQUIPMENT_ENHANCE_VIEW);
            if (enhanceView == null)
            {
                return;
            }
            Wire(enhanceView, "_animator");
            EquipmentPlate(router, enhanceView, "_categoryPlateViewNode");
            NodeHolds(enhanceView, "_havePointPartsNode", "UI.Scripts.Parts.HavePointHeaderGoldView");
            NodeHolds(enhanceView, "_plusButtonEquipPartsNode", "UI.Scripts.Parts.PlusButtonView");
            var list = NodePart(enhanceView, "_slideListFPartsNode", "UI.Scripts.Parts.SlideListFView");
            EquipmentCards(list, (ScrollRect)Scripts.Get(list, "_scrollRect"));
            EquipmentFooter(enhanceView, "_footerA");
            // The level after the enhance is coloured by a gradient.
            Add<UiEffect.GradientColor>(((Component)Scripts.Get(enhanceView, "_afterLevelNumberText")).gameObject);
            // A slot for each material the enhance takes at most.
            var slotCount = EquipmentConst(EQUIPMENT_ENHANCE_VIEW_MODEL, "MAXIMUM_SELECTED_EQUIPMENT");
            var slotArray = Array.CreateInstance(Scripts.Find("UI.Scripts.Utils.NodeFactory"), slotCount);
            for (var i = 0; i < slotCount; i++)
            {
                var slot = Add(Child(enhance, "SelectedEquipment" + i), "UI.Scripts.Utils.NodeFactory");
                Add((GameObject)Scripts.Get(slot, "Prefab"), "UI.Scripts.Parts.CommonEquipmentThumbnail");
                slotArray.SetValue(slot, i);
            }
            Set(enhanceView, "_selectedEquipments", slotArray);
            Transition(router, "UI.Scripts.PageTransitions.Equipment.EquipmentEnhanceTransition", enhance);

            var result = Prefab("EquipmentEnhanceResultView", EQUIPMENT_ENHANCE_RESULT_VIEW);
            var resultView = Get(result, EQUIPMENT_ENHANCE_RESULT_VIEW);
            Wire(resultView, "PopupCanvas", "_animator");
            Transition(popups, "UI.Scripts.PageTransitions.Equipment.EquipmentEnhanceResultTransition", result);
        }

        // Selling: the unworn pieces in a list, those chosen (a slot for each in the confirmation),
        // the gold they bring; a locked or high-grade piece among them asks first.
        private static void BuildEquipmentSale(GameObject router, GameObject popups)
        {
            var sale = Prefab("EquipmentSaleView", EQUIPMENT_SALE_VIEW);
            var saleView = Get(sale, EQUIPMENT_SALE_VIEW);
            if (saleView == null)
            {
                return;
            }
            Wire(saleView, "_animator");
            EquipmentPlate(router, saleView, "_categoryPlate");
            NodeHolds(saleView, "_havePointPartsNode", "UI.Scripts.Parts.HavePointHeaderGoldView");
            NodeHolds(saleView, "_plusButtonEquipmentNode", "UI.Scripts.Parts.PlusButtonView");
            EquipmentFooterParts(NodePart(saleView, "_footerAViewNode", "UI.Scripts.Parts.FooterAView"));
            // The list: cards in an infinite scroll, made from a card prototype.
            var list = NodePart(saleView, "_slideListPartsNode", "UI.Scripts.Parts.Equipment.SlideListEquipListView");
            var scrollRect = Add<ScrollRect>(Child(list.gameObject, "ScrollRect"));
            var content = Child(scrollRect.gameObject, "Content");
            Add<RectTransform>(content);
            Set(Add(content, "UI.Scripts.Common.InfiniteScroll.InfiniteScroll"), "_parentScrollRect", scrollRect);
            var controller = Add(content, "UI.Scripts.Common.InfiniteScroll.Limited.EquipmentStatusControllerLimitedNew");
            var card = Prefab("EquipmentStatusCard", "UI.Scripts.Parts.Equipment.CommonEquipmentStatusView");
            NodeHolds(Get(card, "UI.Scripts.Parts.Equipment.CommonEquipmentStatusView"), "_commonEquipThumbnailPartsNode", "UI.Scripts.Parts.CommonEquipmentThumbnail");
            Set(controller, "_itemPrototype", Add<RectTransform>(card));
            Replace(list, "_itemControllerLimited", controller);
            var slots = (IList)Scripts.Get(saleView, "_selectedSellThumbnailNodeList");
            for (var i = 0; i < EQUIPMENT_SELECTED_SLOTS; i++)
            {
                var slot = Add(Child(sale, "SelectedSellThumbnailNode" + i), "UI.Scripts.Utils.NodeFactory");
                Add((GameObject)Scripts.Get(slot, "Prefab"), "UI.Scripts.Parts.CommonEquipmentThumbnail");
                slots.Add(slot);
            }
            Transition(router, "UI.Scripts.PageTransitions.Equipment.EquipSaleTransition", sale);

            // The confirmation for locked or high-grade pieces, the sale's and the enhance's: a slot for
            // each piece, the notices it shows one after the other.
            var attention = Prefab("EquipmentGradeLockAttentionView", EQUIPMENT_ATTENTION_VIEW);
            var attentionView = Get(attention, EQUIPMENT_ATTENTION_VIEW);
            Wire(attentionView, "PopupCanvas", "_subPageAnimator");
            var attentionSlots = (IList)Scripts.Get(attentionView, "_equipmentThumbnailViewNodeList");
            for (var i = 0; i < EQUIPMENT_SELECTED_SLOTS; i++)
            {
                attentionSlots.Add(Child(attention, "EquipmentThumbnailViewNode" + i));
            }
            Transition(popups, "UI.Scripts.PageTransitions.Equipment.GradeLockConfirmationEquipmentSaleTransition", attention);
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubPageEquipmentEnhanceGradeLockConfirmationTransition", attention);
        }

        // A number the script names (a popup's id, a count).
        private static int EquipmentConst(string typeName, string name)
        {
            return (int)Scripts.Find(typeName).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        // A page's category plate, whose home button goes home.
        private static void EquipmentPlate(GameObject router, Component page, string nodeField)
        {
            SocialPlate(router, NodePart(page, nodeField, "UI.Scripts.Parts.Common.CategoryPlateView"));
        }

        // The items, reached from the other menu's item button: the item page, whose buttons open the
        // items held, the point currencies held, and the paid currency's detail.
        private static void BuildItemPages(GameObject router, GameObject popups)
        {
            var items = Prefab("ItemMainView", ITEM_MAIN_VIEW);
            var itemsView = Get(items, ITEM_MAIN_VIEW);
            if (itemsView == null)
            {
                return;
            }
            EquipmentPlate(router, itemsView, "_categoryPlateViewNode");
            Transition(router, "UI.Scripts.PageTransitions.Item.ItemMainTransition", items);

            // The items and the point currencies: a line for each, made from a line prototype.
            var itemList = ItemList(popups, "UI.Scripts.PageTransitions.ItemListTransition");
            var pointList = ItemList(popups, "UI.Scripts.PageTransitions.Item.CurrencyPointListTransition");
            // The page's item buttons open their lists through their controllers, as its prefab does.
            SocialButtonGoes(itemsView, "_itemButton", itemList);
            SocialButtonGoes(itemsView, "_materialListButton", pointList);

            // The paid currency: paid and free amounts, the paid purchases' list.
            var currency = Prefab("SubPageMainCurrencyDetailView", MAIN_CURRENCY_DETAIL_VIEW);
            var currencyView = Get(currency, MAIN_CURRENCY_DETAIL_VIEW);
            Wire(currencyView, "PopupCanvas", "_subPageOpenCloseAnimator");
            NodeHolds(currencyView, "_thumbnail", "UI.Scripts.Parts.CommonItemThumbnail");
            NodeHolds(currencyView, "_slideListGViewNode", "UI.Scripts.Parts.SlideListGViewModel");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.MainCurrencyiOSExceptingTransition", currency);
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.MainCurrencyiOSTransition", currency);
        }

        // Too little AP for a quest: the AP held and needed, the two recovery items (small, large) with
        // their use buttons or the shop's, and the use's confirmation (PopupController/CommonPopup31/Button1).
        private static void BuildApShortage(GameObject popups)
        {
            var shortage = Prefab("ApShortageView", AP_SHORTAGE_VIEW);
            var shortageView = Get(shortage, AP_SHORTAGE_VIEW);
            if (shortageView == null)
            {
                return;
            }
            Wire(shortageView, "PopupCanvas", "_popupAnimation");
            var nodeType = Scripts.Find("UI.Scripts.Utils.NodeFactory");
            var nodes = Array.CreateInstance(nodeType, 2);
            var buttons = new Button[2];
            for (var i = 0; i < 2; i++)
            {
                var node = Add(Child(shortage, "ItemNode" + i), "UI.Scripts.Utils.NodeFactory");
                Add((GameObject)Scripts.Get(node, "Prefab"), "UI.Scripts.Parts.ItemListNodeLargeView");
                nodes.SetValue(node, i);
                buttons[i] = Add<Button>(Child(shortage, "UseButtonList" + i));
            }
            Set(shortageView, "_itemNodeList", nodes);
            Set(shortageView, "_useButtonList", buttons);
            Transition(popups, "UI.Scripts.PageTransitions.ApShortageTransition", shortage);
        }

        // A list of items held (SubPageItemListView), its lines made from a line prefab.
        private static Component ItemList(GameObject popups, string transition)
        {
            var list = Prefab("SubPageItemListView", "SubPageItemListView");
            var listView = Get(list, "SubPageItemListView");
            Wire(listView, "PopupCanvas", "_subpageOpenCloseanimation");
            var lines = NodePart(listView, "_nodeFactory", "UI.Scripts.Parts.SlideListItemListView");
            var line = PrefabPart(lines, "ItemListNodeWhite", "UI.Scripts.Parts.ItemListNodeBGWhiteView");
            NodeHolds(line, "_thumbnail", "UI.Scripts.Parts.CommonItemThumbnail");
            // The expiry sits in a row of its own, which the line hides for an item without one.
            Replace(line, "_expirationDate", Add<Text>(Child(line.gameObject, "ExpirationDateRow/ExpirationDate")));
            return Transition(popups, transition, list);
        }

        // A map of a sort popup, a toggle for each value of its type ("_sortTypeMap" -> SortTypeMap/Level).
        private static void EquipmentToggleMap(Component view, string mapField, bool singleChoice)
        {
            var entries = Scripts.Get(view, mapField).GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)[0].FieldType;
            var values = Enum.GetValues(entries.GetGenericArguments()[0].GetField("Type").FieldType);
            UnitToggleMap(view, mapField, values, singleChoice);
        }

        // The footer menu the page makes from its prefab: it starts closed (its animator), the friend
        // button is made by its node, a tap on the mask behind it closes it.
        private static void EquipmentFooter(Component page, string field)
        {
            EquipmentFooterParts(PrefabPart(page, field, "UI.Scripts.Parts.FooterAView"));
        }

        private static void EquipmentFooterParts(Component footer)
        {
            Wire(footer, "_animatorFooterA");
            var friend = NodePart(footer, "_friendButtonPartsNode", "UI.Scripts.Parts.NoticeIconView");
            Add<Button>(friend.gameObject);
            Add(((Component)Scripts.Get(footer, "_transparentMask")).gameObject, "UI.Scripts.Common.InputActionEventTrigger");
        }

        // A list of equipment cards (a SlideListFView made from its prefab).
        private static void EquipmentSlideList(Component page, string field)
        {
            var slideList = PrefabPart(page, field, "UI.Scripts.Parts.SlideListFView");
            EquipmentCards(slideList, (ScrollRect)Scripts.Get(slideList, "_scrollRect"));
        }

        // The cards of a list in an infinite scroll: the scroll's content holds the scroll and its
        // controller, which makes the cards from a card prototype.
        private static void EquipmentCards(Component slideList, ScrollRect scrollRect)
        {
            var content = Child(scrollRect.gameObject, "Content");
            Add<RectTransform>(content);
            var scroll = Add(content, "UI.Scripts.Common.InfiniteScroll.InfiniteScroll");
            Set(scroll, "_parentScrollRect", scrollRect);
            var controller = Add(content, "UI.Scripts.Common.InfiniteScroll.Limited.EquipmentStatusControllerLimited");
            // A card's thumbnail is made from the card's thumbnail part, whose own trigger the card turns off.
            PrefabScripts["CommonEquipThumbnailParts"] = new[] { "UI.Scripts.Common.InputActionEventTrigger" };
            var prototype = Prefab("EquipmentCard", "UI.Scripts.Parts.CommonThumbnailEquipmentStatusView");
            PrefabScripts.Clear();
            Set(controller, "_itemPrototype", Add<RectTransform>(prototype));
            Replace(slideList, "_equipmentStatusControllerLimited", controller);
        }
    }
}
