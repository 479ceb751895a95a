using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// Units, reached from the home page's unit button (MyPageView._charaButton, pressed at
    /// PageRouter/MyPageView/CharaButton): the unit menu, the unit list with its sort and filter,
    /// a unit's detail, and the enhance page.
    /// </summary>
    public static partial class Scenes
    {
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
