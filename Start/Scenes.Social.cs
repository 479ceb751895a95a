using UnityEngine;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// Friends and guild, reached from the home page: the friend menu (MyPageView._friendButtonData,
    /// pressed at PageRouter/MyPageView/FriendButtonData/Button(Clone)) and its friend pages; the
    /// guild button (MyPageView._guildButton), whose transition shows the player's guild or, for a
    /// player in none, the guild information office (create or search).
    /// </summary>
    public static partial class Scenes
    {
        private const string INDEX_FRIEND = "UI.Scripts.SubPage.IndexFriend";
        private const string FRIEND_MAIN_VIEW = "UI.Scripts.Page.FriendMainView";
        private const string GUILD_INFO_OFFICE_VIEW = "UI.Scripts.Page.GuildInfoOfficeView";
        private const string SOCIAL_SLIDE_LIST = "UI.Scripts.Parts.SlideListJView";

        static partial void BuildSocialPages(GameObject router, GameObject popups)
        {
            // The friend pages, each opened from a button of the friend menu: a category plate over a list of cards.
            var friendMainTransition = SocialListPage(router, "UI.Scripts.PageTransitions.Friend.FriendMainTransition", FRIEND_MAIN_VIEW,
                "_categoryPlateFriendMainPartsNode", "_nodeFactory");
            NodeHolds(Get((GameObject)Scripts.Get(friendMainTransition, "_pagePrefab"), FRIEND_MAIN_VIEW), "_havePointHeaderAPNode", "UI.Scripts.Parts.HavePointHeaderAPView");
            var friendSearchTransition = SocialListPage(router, "UI.Scripts.PageTransitions.Friend.FriendSearchTransition", "UI.Scripts.Page.View.FriendSearchView",
                "_categoryPlateNode", "_slideListJViewNode");
            var friendRequestTransition = SocialListPage(router, "UI.Scripts.PageTransitions.Friend.FriendRequestTransition", "UI.Scripts.Page.View.FriendRequestView",
                "_categoryPlateNode", "_slideListJViewNode");
            var friendApprovalTransition = SocialListPage(router, "UI.Scripts.PageTransitions.Friend.FriendApprovalTransition", "UI.Scripts.Page.View.FriendApprovalView",
                "_categoryPlateFriendMainPartsNode", "_slideListView");

            // The friend menu: a tap on a button goes to its page (the button's controller, as its
            // prefab does) and the menu closes itself; the buttons show a notice icon.
            var index = Prefab("IndexFriend", INDEX_FRIEND, "UI.Scripts.PageViewModels.Popup.SubPage.IndexFriendViewModel");
            var indexView = Get(index, INDEX_FRIEND);
            Wire(indexView, "_openCloseAnimator");
            SocialButtonGoes(indexView, "_friendMainButton", friendMainTransition);
            SocialButtonGoes(indexView, "_friendSearchButton", friendSearchTransition);
            SocialButtonGoes(indexView, "_friendRequestButton", friendRequestTransition);
            SocialButtonGoes(indexView, "_friendApprovalButton", friendApprovalTransition);
            Transition(popups, "UI.Scripts.PageTransitions.IndexFriendTransition", index);

            // The guild information office, for a player in no guild.
            var officeTransition = SocialListPage(router, "UI.Scripts.Page.Transition.GuildInformationOfficeTransition", GUILD_INFO_OFFICE_VIEW,
                "_categoryPlateNode", "_slideList");

            // The guild button's transition picks between the player's guild and the office.
            var guildTransition = Transition(router, "UI.Scripts.Page.Transition.GuildTransition", null);
            Set(guildTransition, "GuildInformationOfficePageTransition", officeTransition);
            var homeView = Get((GameObject)Scripts.Get(Get(Child(router, "MypageTransition"), "UI.Scripts.PageTransitions.Mypage.MypageTransition"), "_pagePrefab"),
                "UI.Scripts.PageViewModels.Mypage.MyPageView");
            Set(homeView, "_guildTransition", guildTransition);
        }

        // A page of a category plate over a slide list, under its transition.
        private static Component SocialListPage(GameObject router, string transitionType, string viewType, string plateNode, string listNode)
        {
            var page = Prefab(viewType.Substring(viewType.LastIndexOf('.') + 1), viewType);
            var view = Get(page, viewType);
            // The plate's sub-tutorial button sleeps until a page binds it (its Start reads what Bind gives).
            var plate = NodePart(view, plateNode, "UI.Scripts.Parts.Common.CategoryPlateView");
            ((Component)Scripts.Get(plate, "_informationButtonView")).gameObject.SetActive(false);
            SocialCardList(NodePart(view, listNode, SOCIAL_SLIDE_LIST));
            return Transition(router, transitionType, page);
        }

        // A list's cards, each made from a card prefab.
        private static void SocialCardList(Component slideList)
        {
            PrefabPart(slideList, "_friendListCardFriendMain", "UI.Scripts.Parts.FriendListCardFriendMainView");
            PrefabPart(slideList, "_friendListCardFriendRequestView", "UI.Scripts.Parts.FriendListCardFriendRequestView");
            PrefabPart(slideList, "_friendListCardFriendApprovalView", "UI.Scripts.Parts.FriendListCardFriendApprovalView");
            PrefabPart(slideList, "_friendListCardFriendSearchView", "UI.Scripts.Parts.FriendListCardFriendSearchView");
            PrefabPart(slideList, "_guildInformationOfficeCardView", "UI.Scripts.Parts.Guild.GuildInfoOfficeCardView");
        }

        // A button of a menu that goes to a page through its controller.
        private static void SocialButtonGoes(Component script, string buttonField, Component transition)
        {
            var button = ((Component)Scripts.Get(script, buttonField)).gameObject;
            Set(Add(button, "UI.Scripts.Parts.ButtonController"), "_transition", transition);
            Add(button, NOTICE_ICON);
        }
    }
}
