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
    /// and the enhance page with its sub-tutorial and result.
    /// </summary>
    public static partial class Scenes
    {
        private const string UNIT_SORT_FILTER_VIEW = "UI.Scripts.SubPage.View.SortFilterUnitView";

        private const string UNIT_ENHANCE_VIEW = "UI.Scripts.Page.Character.CharacterEnhanceView";

        private const string UNIT_ENHANCE_RESULT_VIEW = "UI.Scripts.SubPage.Enhance.CharacterEnhanceResultView";

        static partial void BuildUnitPages(GameObject router, GameObject popups)
        {
            // The unit menu: party, list, sale, enhance, evolution, break limit.
            var menu = Prefab("IndexChara", "UI.Scripts.SubPage.IndexChara");
            Wire(Get(menu, "UI.Scripts.SubPage.IndexChara"), "PopupCanvas", "_openCloseAnimator");
            Transition(popups, "UI.Scripts.PageTransitions.Mypage.IndexCharaTransition", menu);

            // The unit list: the owned units' thumbnails, the sort button and the order toggle.
            var list = Prefab("CharacterListView", "UI.Scripts.Page.Character.CharacterListView");
            var listView = Get(list, "UI.Scripts.Page.Character.CharacterListView");
            UnitCategoryPlate(listView, "_categoryPlate");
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
            UnitCategoryPlate(enhanceView, "_categoryPlate");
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

        // A page's category plate; its sub-tutorial button sleeps until a page binds it (its Start reads what Bind gives).
        private static void UnitCategoryPlate(Component page, string nodeField)
        {
            var plate = NodePart(page, nodeField, "UI.Scripts.Parts.Common.CategoryPlateView");
            ((Component)Scripts.Get(plate, "_informationButtonView")).gameObject.SetActive(false);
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
    }
}
