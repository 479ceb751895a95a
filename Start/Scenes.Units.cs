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
    /// Units, reached from the home page's unit button (MyPageView._charaButton, pressed at
    /// PageRouter/MyPageView/CharaButton): the unit menu, the unit list with its sort and filter,
    /// the enhance page with its sub-tutorial and result, the party page with a member's swap and the
    /// automatic formation, a unit's detail, the sale, more unit slots, the evolution and the limit break.
    /// </summary>
    public static partial class Scenes
    {
        private const string UNIT_SORT_FILTER_VIEW = "UI.Scripts.SubPage.View.SortFilterUnitView";

        private const string UNIT_ENHANCE_VIEW = "UI.Scripts.Page.Character.CharacterEnhanceView";

        private const string UNIT_ENHANCE_RESULT_VIEW = "UI.Scripts.SubPage.Enhance.CharacterEnhanceResultView";

        private const string UNIT_SALE_VIEW = "UI.Scripts.Page.Character.CharacterSaleView";

        private const string UNIT_GRADE_LOCK_CONFIRM_VIEW = "UI.Scripts.SubPage.View.CharacterGradeLockConfirmationOrganizationView";

        private const string UNIT_FRAME_EXPANSION_VIEW = "UI.Scripts.SubPage.Common.UnitFrameExpansionView";

        private const string UNIT_EVOLUTION_VIEW = "UI.Scripts.Page.Character.CharacterEvolutionView";

        private const string UNIT_EVOLUTION_RESULT_VIEW = "UI.Scripts.SubPage.View.CharacterEvolutionResultView";

        // The places for materials on a growth's confirmation and result.
        private const int UNIT_EVOLUTION_MATERIALS = 4;

        private const string UNIT_BREAK_LIMIT_VIEW = "UI.Scripts.Page.Character.CharacterBreakLimitView";

        private const string UNIT_BREAK_LIMIT_RESULT_VIEW = "UI.Scripts.SubPage.View.CharacterBreakLimitResultView";

        private const string UNIT_PARTY_VIEW = "UI.Scripts.Page.View.CharacterPartyView";

        private const string UNIT_PARTY_SWAP_VIEW = "UI.Scripts.SubPage.PartyCompositionSwapView";

        static partial void BuildUnitPages(GameObject router, GameObject popups)
        {
            // The unit menu: party, list, sale, enhance, evolution, break limit.
            var menu = Prefab("IndexChara", "UI.Scripts.SubPage.IndexChara");
            Wire(Get(menu, "UI.Scripts.SubPage.IndexChara"), "PopupCanvas", "_openCloseAnimator");
            Transition(popups, "UI.Scripts.PageTransitions.Mypage.IndexCharaTransition", menu);

            // The unit list: the owned units' thumbnails, the sort button and the order toggle.
            var list = Prefab("CharacterListView", "UI.Scripts.Page.Character.CharacterListView");
            var listView = Get(list, "UI.Scripts.Page.Character.CharacterListView");
            UnitCategoryPlate(router, listView, "_categoryPlate");
            UnitThumbnailScroll(NodePart(listView, "_slideListViewNode", "UI.Scripts.Parts.SlideListDView"));
            NodeHolds(listView, "_plusButtonViewNode", "UI.Scripts.Parts.PlusButtonView");
            Transition(router, "UI.Scripts.PageTransitions.Unit.UnitListTransition", list);

            // The sort and filter: a toggle for each sort key (one of them on) and for each filter's value.
            var sort = Prefab("SortFilterUnitView", UNIT_SORT_FILTER_VIEW);
            var sortView = Get(sort, UNIT_SORT_FILTER_VIEW);
            Wire(sortView, "PopupCanvas", "_subPageOpenCloseAnimation");
            if (sortView != null)
            {
                UnitToggleMap(sortView, "_characterSortTypeMap", Enum.GetValues(Scripts.Find("UI.Scripts.UIEnum.SortFilterType.Character.CharacterSortType")), true);
                // The filters offer the values that the default filter lists.
                var filterType = Scripts.Find("Program.Scripts.Domains.Character.CharacterSortFilter.CharacterSortFilter");
                var pageType = Scripts.Find("UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortEnums+PageType");
                var filter = filterType.GetMethod("Default").Invoke(null, new[] { Enum.Parse(pageType, "UnitList") });
                UnitToggleMap(sortView, "_worldTypeMap", UnitKeys(filterType, filter, "WorldTypeSelection"), false);
                UnitToggleMap(sortView, "_gradeTypeMap", UnitKeys(filterType, filter, "GradeSelection"), false);
                UnitToggleMap(sortView, "_manaTypeMap", UnitKeys(filterType, filter, "ManaTypeSelection"), false);
                UnitToggleMap(sortView, "_unitTypeMap", UnitKeys(filterType, filter, "UnitTypeSelection"), false);
            }
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SortFilterCharacterTransition", sort);

            // The enhance page: the base chosen from the list, then its materials, the confirmation with
            // a slot for each material, and the enhance.
            var enhance = Prefab("CharacterEnhanceView", UNIT_ENHANCE_VIEW);
            var enhanceView = Get(enhance, UNIT_ENHANCE_VIEW);
            Wire(enhanceView, "_popupAnimation");
            UnitCategoryPlate(router, enhanceView, "_categoryPlate");
            NodeHolds(enhanceView, "_havePointHeaderAParts", "UI.Scripts.Parts.HavePointHeaderGoldView");
            NodeHolds(enhanceView, "_plusButtonViewNode", "UI.Scripts.Parts.PlusButtonView");
            UnitThumbnailScroll(NodePart(enhanceView, "_slideListDNode", "UI.Scripts.Parts.SlideListDView"));
            var maxMaterials = enhanceView == null ? 0 : (int)Scripts.Find("UI.Scripts.PageViewModels.Character.Enhance.CharacterEnhanceViewModel")
                .GetField("MAXIMAM_SELECT_CHARACTER", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            for (var i = 0; i < maxMaterials; i++)
            {
                ((IList)Scripts.Get(enhanceView, "CharacterEnchantMaterialiListGameObject")).Add(Child(enhance, "CharacterEnchantMaterial" + i));
            }
            Transition(router, "UI.Scripts.PageTransitions.Unit.CharacterEnhanceTransition", enhance);
            // A locked, high-grade or party material asks first.
            Transition(popups, "UI.Scripts.PageTransitions.Unit.GradeLockConfirmationCharacterEnhanceTransition", UnitGradeLockConfirmation(maxMaterials));

            // The enhance's result: the base, a slot for each material used, the parameters before and after.
            var result = Prefab("CharacterEnhanceResultView", UNIT_ENHANCE_RESULT_VIEW);
            var resultView = Get(result, UNIT_ENHANCE_RESULT_VIEW);
            Wire(resultView, "PopupCanvas", "_animator");
            for (var i = 0; i < maxMaterials; i++)
            {
                var slot = Child(result, "MaterialThumbnail" + i);
                ((IList)Scripts.Get(resultView, "_materialThumbnailParentList")).Add(slot.transform);
                ((IList)Scripts.Get(resultView, "_materialThumbnailImageList")).Add(Add<Image>(Child(slot, "Image")));
            }
            Transition(popups, "UI.Scripts.PageTransitions.Unit.CharacterEnhanceResultTransition", result);

            // The enhance page's first visit shows its sub-tutorial: up to three pages, turned by the
            // buttons or by scrolling to the page's image.
            var tutorial = Prefab("SubTutorialView", "UI.Scripts.SubPage.SubTutorialView");
            var tutorialView = Get(tutorial, "UI.Scripts.SubPage.SubTutorialView");
            Wire(tutorialView, "PopupCanvas", "_popupAnimation");
            foreach (var image in new[] { "_image1", "_image2", "_image3" })
            {
                Add<PickerItem>(((Component)Scripts.Get(tutorialView, image)).gameObject);
            }
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubTutorialTransition", tutorial);

            BuildUnitParty(router, popups);
            BuildUnitDetail(popups);
            BuildUnitSale(router, popups);
            BuildUnitFrameExtension(popups);
            BuildUnitEvolution(router, popups);
            BuildUnitBreakLimit(router, popups);
        }

        // The party page: the quest parties on a picker (a slot of members for each), the arena's
        // party, the party picker's parts, and the swap of a member from the owned units.
        private static void BuildUnitParty(GameObject router, GameObject popups)
        {
            var party = Prefab("CharacterPartyView", UNIT_PARTY_VIEW);
            var partyView = Get(party, UNIT_PARTY_VIEW);
            if (partyView == null)
            {
                return;
            }
            UnitCategoryPlate(router, partyView, "_categoryPlateNode");
            QuestPartyMembers(NodePart(partyView, "_partyOrganizationCharacterListNode", "UI.Scripts.Parts.PartyOrganizationCharacterListView"));
            var parties = (int)Scripts.Find("UI.Scripts.PageViewModels.UnitPage.Party.PartyChangeOverPartsAViewModel")
                .GetField("MAX_PARTY", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var nodeType = Scripts.Find("UI.Scripts.Utils.NodeFactory");
            var nodes = Array.CreateInstance(nodeType, parties);
            for (var i = 0; i < parties; i++)
            {
                // Quest party i is pressed at PageRouter/CharacterPartyView/QuestParty{i}/Prefab(Clone)/...
                var node = Add(Child(party, "QuestParty" + i), "UI.Scripts.Utils.NodeFactory");
                Add<PickerItem>(node.gameObject);
                QuestPartyMembers(Add((GameObject)Scripts.Get(node, "Prefab"), "UI.Scripts.Parts.PartyOrganizationCharacterListView"));
                nodes.SetValue(node, i);
            }
            Set(partyView, "_listPrtyOrganizationCharacterListNode", nodes);
            Add(((Component)Scripts.Get(partyView, "_listCharacterPartyScrollRect")).gameObject, "UI.Scripts.Common.ScrollRectBehaviour");
            var picker = NodePart(partyView, "_partyChangePartsANode", "UI.Scripts.Parts.PartyChangeOverPartsAView");
            var names = (IList)Scripts.Get(picker, "_partyNameTextList");
            var pageIcons = (IList)Scripts.Get(picker, "_currentPageIconList");
            for (var i = 0; i < parties; i++)
            {
                var name = Child(picker.gameObject, "PartyNameText" + i);
                Add<PickerItem>(name);
                names.Add(Add<Text>(name));
                pageIcons.Add(Add<Image>(Child(picker.gameObject, "CurrentPageIcon" + i)));
            }
            Transition(router, "UI.Scripts.PageTransitions.Unit.UnitPartyTransition", party);

            // The swap: the owned units as thumbnails, the one pressed takes the member's place.
            var swap = Prefab("PartyCompositionSwapView", UNIT_PARTY_SWAP_VIEW);
            var swapView = Get(swap, UNIT_PARTY_SWAP_VIEW);
            Wire(swapView, "PopupCanvas", "_popupAnimation");
            UnitStatusScroll(NodePart(swapView, "_slideListEViewNode", "UI.Scripts.Parts.SlideListEView"));
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.UnitChangeTransition", swap);
            // The automatic formation: a toggle for each unit type, element and figure to go by.
            var auto = Prefab("AutoCompositionView", "UI.Scripts.SubPage.AutoCompositionView");
            Wire(Get(auto, "UI.Scripts.SubPage.AutoCompositionView"), "PopupCanvas", "_popupAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.AutomaticOrganizationTransition", auto);
        }

        // A unit's detail (a thumbnail's tap or long press): its figures on three slide lists, its
        // battle version and its whole body.
        private static void BuildUnitDetail(GameObject popups)
        {
            var detail = Prefab("CharacterDetailAView", "UI.Scripts.Parts.CharacterDetailAView");
            var detailView = Get(detail, "UI.Scripts.Parts.CharacterDetailAView");
            Wire(detailView, "PopupCanvas", "_openCloseAnimator");
            var figures = NodePart(detailView, "_statusDetailSlideListANode", "UI.Scripts.Parts.StatusDetailSlideListAView");
            // The skill list has a place for each skill category and each mana count.
            var skills = (Component)Scripts.Get(figures, "SkillListPrefab");
            UnitArrays(skills, UnitConst(skills, "SKILL_MANA_TEXT_MAX_COUNT"));
            // The figures' list scrolls.
            Add<ScrollRect>(figures.gameObject);
            NodeHolds(detailView, "_statusDetailSlideListBNode", "UI.Scripts.Parts.StatusDetailSlideListBView");
            NodeHolds(detailView, "_statusDetailSlideListCNode", "UI.Scripts.Parts.StatusDetailSlideListCView");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.CharacterDetailATransition", detail);

            var battle = Prefab("UnitDetailBattleVersionView", "UI.Scripts.Popup.UnitDetailBattleVersionView");
            Wire(Get(battle, "UI.Scripts.Popup.UnitDetailBattleVersionView"), "PopupCanvas", "OpenCloseAnimator");
            // The view finds its canvas and the avatar's place by path.
            Add<Canvas>(Child(battle, "Canvas"));
            Add<MeshRenderer>(Child(battle, "Canvas/SDCharaAnimationNode/SpriteStudioDisplay"));
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubPageCharacterDetailBattleVersionTransition", battle);

            var wholeBody = Prefab("SubPageUnitDetailWholeBodyVerView", "UI.Scripts.PageViewModels.Popup.SubPage.SubPageUnitDetailWholeBodyVerView");
            Wire(Get(wholeBody, "UI.Scripts.PageViewModels.Popup.SubPage.SubPageUnitDetailWholeBodyVerView"), "PopupCanvas", "_openCloseAnimator");
            Transition(popups, "UI.Scripts.PageTransitions.UnitDetail.SubPageUnitDetailWholeBodyVerTransition", wholeBody);
        }

        // The sale: the owned units to choose from, a slot for each chosen one, the gold they bring,
        // and the confirmation of a locked, high-grade or party unit.
        private static void BuildUnitSale(GameObject router, GameObject popups)
        {
            var sale = Prefab("CharacterSaleView", UNIT_SALE_VIEW);
            var saleView = Get(sale, UNIT_SALE_VIEW);
            if (saleView == null)
            {
                return;
            }
            Wire(saleView, "_animator");
            UnitCategoryPlate(router, saleView, "_categoryPlate");
            NodeHolds(saleView, "_havePointGoldPartsNode", "UI.Scripts.Parts.HavePointHeaderGoldView");
            NodeHolds(saleView, "_havePointSubCurrencyPartsNode", "UI.Scripts.Parts.HavePointHeaderSubCurrencyView");
            NodeHolds(saleView, "_plusButtonCharacterNode", "UI.Scripts.Parts.PlusButtonView");
            UnitThumbnailScroll(NodePart(saleView, "_slideListDNode", "UI.Scripts.Parts.SlideListDView"));
            var maxSelected = UnitConst(Scripts.Find("UI.Scripts.PageViewModels.Character.Sale.CharacterSaleViewModel"), "MAXIMAM_SELECT_CHARACTER");
            var selected = (IList)Scripts.Get(saleView, "_selectedSellThumbnailNodeList");
            for (var i = 0; i < maxSelected; i++)
            {
                var node = Add(Child(sale, "SelectedSellThumbnail" + i), "UI.Scripts.Utils.NodeFactory");
                Add((GameObject)Scripts.Get(node, "Prefab"), "UI.Scripts.Parts.CommonUnitThumbnail");
                selected.Add(node);
            }
            Transition(router, "UI.Scripts.PageTransitions.Unit.UnitSaleTransition", sale);

            Transition(popups, "UI.Scripts.PageTransitions.Unit.GradeLockConfirmationUnitSaleTransition", UnitGradeLockConfirmation(maxSelected));
        }

        // More unit slots for paid currency, from a unit page's plus button: the cost, the slots
        // before and after, the currency held.
        private static void BuildUnitFrameExtension(GameObject popups)
        {
            var extension = Prefab("UnitFrameExpansionView", UNIT_FRAME_EXPANSION_VIEW);
            var extensionView = Get(extension, UNIT_FRAME_EXPANSION_VIEW);
            if (extensionView == null)
            {
                return;
            }
            Wire(extensionView, "PopupCanvas", "_popupAnimation");
            NodeHolds(extensionView, "_itemListPartNode", "UI.Scripts.Parts.ItemListNodeLargeView");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.UnitFrameExtensionTransition", extension);
        }

        // The evolution: a unit chosen from the list, its confirmation with the materials it takes
        // and the figures after, then the result with the new grade's star.
        private static void BuildUnitEvolution(GameObject router, GameObject popups)
        {
            // The page's two sides, which the view requires beside it.
            var evolution = Prefab("CharacterEvolutionView", "UI.Scripts.Page.Character.CharacterEvolutionSelectView",
                "UI.Scripts.Page.Character.CharacterEvolutionConfirmView", UNIT_EVOLUTION_VIEW);
            var evolutionView = Get(evolution, UNIT_EVOLUTION_VIEW);
            if (evolutionView == null)
            {
                return;
            }
            Wire(evolutionView, "_animator");
            UnitCategoryPlate(router, evolutionView, "_categoryPlateNode");
            NodeHolds(evolutionView, "_havePointPartsNode", "UI.Scripts.Parts.HavePointHeaderGoldView");
            var select = Get(evolution, "UI.Scripts.Page.Character.CharacterEvolutionSelectView");
            NodeHolds(select, "_plusButtonCharacterNode", "UI.Scripts.Parts.PlusButtonView");
            UnitThumbnailScroll(NodePart(select, "_slideListDNode", "UI.Scripts.Parts.SlideListDView"));
            var confirm = Get(evolution, "UI.Scripts.Page.Character.CharacterEvolutionConfirmView");
            var after = NodePart(confirm, "_slideListRNode", "UI.Scripts.Parts.SlideListRView");
            var skills = (Component)Scripts.Get(after, "_skillListView");
            UnitArrays(skills, UnitConst(skills, "SKILL_MANA_TEXT_MAX_COUNT"));
            UnitMaterialPlaces(confirm, "_enoughEvolutionItemAmountTextList", "_lackEvolutionItemAmountTextList", "_needEvolutionItemAmountTextList");
            Transition(router, "UI.Scripts.PageTransitions.Unit.UnitEvolutionTransition", evolution);

            var result = Prefab("CharacterEvolutionResultView", UNIT_EVOLUTION_RESULT_VIEW);
            var resultView = Get(result, UNIT_EVOLUTION_RESULT_VIEW);
            Wire(resultView, "PopupCanvas");
            Add<Animator>(result);
            // A star for each grade from the second, a thumbnail in a slot for each material.
            var grades = UnitConst(resultView, "MAXIMUM_GRADE") - UnitConst(resultView, "GRADE_OFFSET") + 1;
            for (var i = 0; i < grades; i++)
            {
                var node = Add(Child(result, "GradeStar" + i), "UI.Scripts.Utils.NodeFactory");
                Add((GameObject)Scripts.Get(node, "Prefab"), "UI.Scripts.Parts.EvolutionResultStarImage");
                ((IList)Scripts.Get(resultView, "_gradeStarIconList")).Add(node);
            }
            for (var i = 0; i < UNIT_EVOLUTION_MATERIALS; i++)
            {
                ((IList)Scripts.Get(resultView, "_materialThumbnailImageList")).Add(Add<Image>(Child(result, "MaterialThumbnail" + i + "/Image")));
            }
            Transition(popups, "UI.Scripts.PageTransitions.Unit.CharacterEvolutionResultTransition", result);
        }

        // The limit break: a top-grade unit chosen from the list, its detail with the units of its
        // kind that can be used up and the materials it takes, then the result with the new cap.
        private static void BuildUnitBreakLimit(GameObject router, GameObject popups)
        {
            // The page's two sides, which the view requires beside it.
            var breakLimit = Prefab("CharacterBreakLimitView", "UI.Scripts.Page.Character.CharacterBreakLimitSelectView",
                "UI.Scripts.Page.Character.CharacterBreakLimitDetailView", UNIT_BREAK_LIMIT_VIEW);
            var breakLimitView = Get(breakLimit, UNIT_BREAK_LIMIT_VIEW);
            if (breakLimitView == null)
            {
                return;
            }
            Wire(breakLimitView, "_animator");
            UnitCategoryPlate(router, breakLimitView, "_categoryPlate");
            NodeHolds(breakLimitView, "_havePointPartsNode", "UI.Scripts.Parts.HavePointHeaderGoldView");
            var select = Get(breakLimit, "UI.Scripts.Page.Character.CharacterBreakLimitSelectView");
            NodeHolds(select, "_plusButtonCharacterNode", "UI.Scripts.Parts.PlusButtonView");
            UnitThumbnailScroll(NodePart(select, "_slideListDNode", "UI.Scripts.Parts.SlideListDView"));
            var detail = Get(breakLimit, "UI.Scripts.Page.Character.CharacterBreakLimitDetailView");
            NodeHolds(detail, "_slideListLNode", "UI.Scripts.Parts.SlideListLView");
            NodeHolds(detail, "_characterThumbnailNode", "UI.Scripts.Parts.CommonUnitThumbnail");
            UnitMaterialPlaces(detail, "_enoughEvolutionItemAmountTextList", "_lackEvolutionItemAmountTextList", "_needEvolutionItemAmountTextList", "_slashTextList");
            Transition(router, "UI.Scripts.PageTransitions.Unit.CharacterBreakLimitTransition", breakLimit);
            // A high-grade material asks first.
            Transition(popups, "UI.Scripts.PageTransitions.Unit.GradeLockConfirmationCharacterBreakLimitTransition", UnitGradeLockConfirmation(1));

            var result = Prefab("CharacterBreakLimitResultView", UNIT_BREAK_LIMIT_RESULT_VIEW);
            var resultView = Get(result, UNIT_BREAK_LIMIT_RESULT_VIEW);
            Wire(resultView, "PopupCanvas", "_popupAnimation");
            Add<Animator>(result);
            for (var i = 0; i < UNIT_EVOLUTION_MATERIALS; i++)
            {
                ((IList)Scripts.Get(resultView, "_materialThumbnailImageList")).Add(Add<Image>(Child(result, "MaterialThumbnail" + i + "/Image")));
            }
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.UnitBreakLimitResultTransition", result);
        }

        // A place for each material a growth takes: its item's thumbnail and its texts (amount held,
        // too few, needed), children named for the list and the place ("_needEvolutionItemAmountTextList"
        // -> NeedEvolutionItemAmountText0).
        private static void UnitMaterialPlaces(Component view, params string[] textLists)
        {
            for (var i = 0; i < UNIT_EVOLUTION_MATERIALS; i++)
            {
                var node = Add(Child(view.gameObject, "MaterialItem" + i), "UI.Scripts.Utils.NodeFactory");
                Add((GameObject)Scripts.Get(node, "Prefab"), "UI.Scripts.Parts.CommonItemThumbnail");
                ((IList)Scripts.Get(view, "_commonItemThumbnailNodeList")).Add(node);
                foreach (var list in textLists)
                {
                    var name = char.ToUpperInvariant(list[1]) + list.Substring(2, list.Length - 2 - "List".Length) + i;
                    ((IList)Scripts.Get(view, list)).Add(Add<Text>(Child(view.gameObject, name)));
                }
            }
        }

        // Each array of objects on the script gets as many as given, children named for the field
        // and their place ("_skillIcons" -> SkillIcons0).
        private static void UnitArrays(Component script, int count)
        {
            foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                var elementType = field.FieldType.IsArray ? field.FieldType.GetElementType() : null;
                if (elementType == null || !typeof(UnityEngine.Object).IsAssignableFrom(elementType))
                {
                    continue;
                }
                var array = Array.CreateInstance(elementType, count);
                for (var i = 0; i < count; i++)
                {
                    var go = Child(script.gameObject, char.ToUpperInvariant(field.Name[1]) + field.Name.Substring(2) + i);
                    array.SetValue(elementType == typeof(GameObject) ? (object)go : go.GetComponent(elementType) ?? go.AddComponent(elementType), i);
                }
                field.SetValue(script, array);
            }
        }

        // The confirmation of using up locked, high-grade or party units: it asks once for each
        // reason, a text for each, and shows the units concerned.
        private static GameObject UnitGradeLockConfirmation(int units)
        {
            var confirm = Prefab("CharacterGradeLockConfirmationOrganizationView", UNIT_GRADE_LOCK_CONFIRM_VIEW);
            var confirmView = Get(confirm, UNIT_GRADE_LOCK_CONFIRM_VIEW);
            Wire(confirmView, "PopupCanvas", "_openCloseAnimation");
            Add((GameObject)Scripts.Get(confirmView, "_thumbnailPrefab"), "UI.Scripts.Parts.CommonUnitThumbnail");
            Set(confirmView, "_confirmTexts", new[] { Child(confirm, "LockedText"), Child(confirm, "GradeText"), Child(confirm, "PartyText") });
            var thumbnails = (IList)Scripts.Get(confirmView, "_characterThumbnailViewNode");
            for (var i = 0; i < units; i++)
            {
                thumbnails.Add(Child(confirm, "CharacterThumbnail" + i));
            }
            return confirm;
        }

        private static int UnitConst(object scriptOrType, string name)
        {
            var type = scriptOrType as Type ?? scriptOrType.GetType();
            return (int)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        // A map of the sort popup: a toggle for each of its values, under a node named for the map
        // ("_characterSortTypeMap" -> CharacterSortTypeMap/Level); a single choice is one of a group.
        private static void UnitToggleMap(Component view, string mapField, IEnumerable values, bool singleChoice)
        {
            var map = Scripts.Get(view, mapField);
            var node = Child(view.gameObject, char.ToUpperInvariant(mapField[1]) + mapField.Substring(2));
            var group = singleChoice ? Add<ToggleGroup>(node) : null;
            var entries = (IList)map.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)[0].GetValue(map);
            var entryType = entries.GetType().GetGenericArguments()[0];
            foreach (var value in values)
            {
                var toggle = Add<Toggle>(Child(node, value.ToString()));
                toggle.group = group;
                var entry = Activator.CreateInstance(entryType);
                entryType.GetField("Type").SetValue(entry, value);
                entryType.GetField("Toggle").SetValue(entry, toggle);
                entries.Add(entry);
            }
        }

        // The keys of a selection of the filter.
        private static IEnumerable UnitKeys(Type filterType, object filter, string selection)
        {
            return ((IDictionary)filterType.GetProperty(selection).GetValue(filter, null)).Keys;
        }

        // A page's category plate: its home button goes home, its sub-tutorial button sleeps until a page binds it.
        private static void UnitCategoryPlate(GameObject router, Component page, string nodeField)
        {
            SocialPlate(router, NodePart(page, nodeField, "UI.Scripts.Parts.Common.CategoryPlateView"));
        }

        // A list of unit thumbnails in an infinite scroll: the scroll's content holds the scroll and its
        // controller, which makes the lines from a thumbnail prototype.
        private static void UnitThumbnailScroll(Component slideList)
        {
            var scrollRect = (ScrollRect)Scripts.Get(slideList, "_scrollRect");
            var content = Child(scrollRect.gameObject, "Content");
            Add<RectTransform>(content);
            var scroll = Add(content, "UI.Scripts.Common.InfiniteScroll.InfiniteScroll");
            Set(scroll, "_parentScrollRect", scrollRect);
            var controller = Add(content, "UI.Scripts.Common.InfiniteScroll.Limited.ItemControllerLimited");
            var prototype = Prefab("UnitThumbnail", "UI.Scripts.Parts.CommonUnitThumbnail");
            Set(controller, "_itemPrototype", Add<RectTransform>(prototype));
            Replace(slideList, "_itemControllerLimited", controller);
        }

        // A list of unit thumbnails with their stats in an infinite scroll: the list holds a scroll
        // (beside the node the list clears) whose content holds the scroll's controller, which makes
        // the lines from a prototype.
        private static void UnitStatusScroll(Component slideList)
        {
            var scrollRect = Add<ScrollRect>(Child(slideList.gameObject, "ScrollRect"));
            var content = Child(scrollRect.gameObject, "Content");
            Add<RectTransform>(content);
            var scroll = Add(content, "UI.Scripts.Common.InfiniteScroll.InfiniteScroll");
            Set(scroll, "_parentScrollRect", scrollRect);
            var controller = Add(content, "UI.Scripts.Common.InfiniteScroll.Limited.CharacterStatusControllerLimited");
            var prototype = Prefab("UnitStatus", "UI.Scripts.Parts.CommonThumbnailCharacterStatusView");
            NodeHolds(Get(prototype, "UI.Scripts.Parts.CommonThumbnailCharacterStatusView"), "_characterThumbnailViewNode", "UI.Scripts.Parts.CommonUnitThumbnail");
            Set(controller, "_itemPrototype", Add<RectTransform>(prototype));
            Replace(slideList, "_characterStatusControllerLimited", controller);
        }
    }
}
