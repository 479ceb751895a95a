using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// Friends and guild, reached from the home page: the friend menu (MyPageView._friendButtonData,
    /// pressed at PageRouter/MyPageView/FriendButtonData/Button(Clone)) and its friend pages, a
    /// friend's profile and the friend sort; the guild button (MyPageView._guildButton), whose
    /// transition shows the player's guild (and its management pages) or, for a player in none, the
    /// guild information office (found, search, another guild's page, scouts, applications). Chat is
    /// in Scenes.Chat.
    /// </summary>
    public static partial class Scenes
    {
        private const string INDEX_FRIEND = "UI.Scripts.SubPage.IndexFriend";
        private const string FRIEND_MAIN_VIEW = "UI.Scripts.Page.FriendMainView";
        private const string GUILD_INFO_OFFICE_VIEW = "UI.Scripts.Page.GuildInfoOfficeView";
        private const string SOCIAL_SLIDE_LIST = "UI.Scripts.Parts.SlideListJView";
        private const string MY_GUILD_VIEW = "UI.Scripts.Page.MyGuildView";
        private const string GUILD_MEMBER_CARDS = "UI.Scripts.Parts.Guild.SlideListGuildAndGuildMemberView";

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

            // Each friend page's tabs go to the other friend pages, as their prefabs do (the search
            // page's own search button is its search).
            SocialTabs(friendMainTransition, FRIEND_MAIN_VIEW, "_friendSearchButton", friendSearchTransition,
                "_friendApplicationButton", friendRequestTransition, "_friendApprovalButton", friendApprovalTransition);
            SocialTabs(friendSearchTransition, "UI.Scripts.Page.View.FriendSearchView", "_friendMainButton", friendMainTransition,
                "_friendRequestButton", friendRequestTransition, "_friendApprovalButton", friendApprovalTransition);
            SocialTabs(friendRequestTransition, "UI.Scripts.Page.View.FriendRequestView", "_friendMainButton", friendMainTransition,
                "_friendSearchButton", friendSearchTransition, "_friendApprovalButton", friendApprovalTransition);
            SocialTabs(friendApprovalTransition, "UI.Scripts.Page.View.FriendApprovalView", "_friendMainButton", friendMainTransition,
                "_friendSerchButton", friendSearchTransition, "_friendRequestButton", friendRequestTransition);

            // The friend menu: a tap on a button goes to its page (the button's controller, as its
            // prefab does) and the menu closes itself; the buttons show a notice icon.
            var index = Prefab("IndexFriend", INDEX_FRIEND, "UI.Scripts.PageViewModels.Popup.SubPage.IndexFriendViewModel");
            var indexView = Get(index, INDEX_FRIEND);
            Wire(indexView, "_openCloseAnimator");
            SocialButtonGoes(indexView, "_friendMainButton", friendMainTransition);
            SocialButtonGoes(indexView, "_friendSearchButton", friendSearchTransition);
            SocialButtonGoes(indexView, "_friendRequestButton", friendRequestTransition);
            SocialButtonGoes(indexView, "_friendApprovalButton", friendApprovalTransition);
            Add(((Component)Scripts.Get(indexView, "_friendMainButton")).gameObject, NOTICE_ICON);
            Add(((Component)Scripts.Get(indexView, "_friendApprovalButton")).gameObject, NOTICE_ICON);
            Transition(popups, "UI.Scripts.PageTransitions.IndexFriendTransition", index);

            // The guild information office, for a player in no guild.
            var officeTransition = SocialListPage(router, "UI.Scripts.Page.Transition.GuildInformationOfficeTransition", GUILD_INFO_OFFICE_VIEW,
                "_categoryPlateNode", "_slideList");

            // Another player's profile, opened from a friend's card, and the player's parties, opened from it.
            SocialPopup(popups, "UI.Scripts.PageTransitions.OtherUserInformationTransition", "UI.Scripts.SubPage.OtherUserInformationView");
            BuildPartyInformation(popups);

            // The friend list's sort: a toggle for each order in one group, each labelled with the
            // name the view reads from it.
            var sortView = SocialPopup(popups, "UI.Scripts.PageTransitions.SortFilterFriendTransition", "SortFilterFriendView");
            var sortGroup = (ToggleGroup)Scripts.Get(sortView, "_filterToggleGroup");
            SocialSortToggle(sortView, "_DefaultToggle", sortGroup, "フレンド登録順");
            SocialSortToggle(sortView, "_LastLoginToggle", sortGroup, "最終ログイン");
            SocialSortToggle(sortView, "_PlayerLankToggle", sortGroup, "プレイヤーランク");

            // Another guild's page: its members, and the join request or the scout's answer.
            var otherGuildView = SocialPopup(popups, "UI.Scripts.PageTransitions.OtherGuildTransition", "UI.Scripts.SubPage.Guild.OtherGuildView");
            PrefabPart(NodePart(otherGuildView, "_guildMemberListNode", "UI.Scripts.Parts.Guild.SlideListGuildMemberListView"),
                "_myGuildMemberCard", "UI.Scripts.Parts.Guild.MyGuildMemberCardView");

            // The scouts received and the player's own join requests, each a list of guild cards.
            SocialGuildCards(SocialPopup(popups, "UI.Scripts.PageTransitions.ScoutListTransition", "UI.Scripts.SubPage.Guild.ScoutListView"));
            var applyingView = SocialPopup(popups, "UI.Scripts.PageTransitions.ApplyingListTransition", "UI.Scripts.SubPage.Guild.ApplyingListView");
            SocialGuildCards(applyingView);
            var applyingTransition = SocialTransitionOf(popups, "UI.Scripts.PageTransitions.ApplyingListTransition");

            // The detail search: a name and the conditions' toggles.
            var detailSearchView = SocialPopup(popups, "UI.Scripts.PageTransitions.GuildDetailSearchTransition", "UI.Scripts.SubPage.Guild.GuildDetailSearchView");
            foreach (var map in new[] { "_autoApprovalMap", "_memberCapacityMap", "_guildPlayStyleMap", "_activityTimeMap" })
            {
                SocialToggleMap(detailSearchView, map);
            }

            // Founding a guild, opened by the office's button: its name, then the establish button.
            var formation = Prefab("GuildFormationView", "UI.Scripts.SubPage.Guild.GuildFormationView");
            Wire(Get(formation, "UI.Scripts.SubPage.Guild.GuildFormationView"), "_popupAnimation");
            var formationTransition = Transition(popups, "UI.Scripts.PageTransitions.GuildFormationTransition", formation);
            var officeView = Get((GameObject)Scripts.Get(officeTransition, "_pagePrefab"), GUILD_INFO_OFFICE_VIEW);
            SocialButtonGoes(officeView, "_formedAGuildButton", formationTransition);
            SocialButtonGoes(officeView, "_applyingButton", applyingTransition);

            // The player's guild: its plate, its members and its history.
            var myGuild = Prefab("MyGuildView", MY_GUILD_VIEW);
            var myGuildView = Get(myGuild, MY_GUILD_VIEW);
            SocialPlate(router, NodePart(myGuildView, "_categoryPlateNode", "UI.Scripts.Parts.Common.CategoryPlateView"));
            PrefabPart(NodePart(myGuildView, "_guildMemberListNode", "UI.Scripts.Parts.Guild.SlideListGuildMemberListView"),
                "_myGuildMemberCard", "UI.Scripts.Parts.Guild.MyGuildMemberCardView");
            PrefabPart(NodePart(myGuildView, "_guildHistoryListNode", "UI.Scripts.Parts.Guild.SlideListGuildHistoryView"),
                "_guildHistoryNode", "UI.Scripts.Parts.Guild.GuildHistoryView");
            // The history's toggle plays its animator's states without checking for one.
            Wire(myGuildView, "_guildHistoryAnimator");
            var myGuildTransition = Transition(router, "UI.Scripts.PageTransitions.Guild.MyGuildTransition", myGuild);
            // After founding, the page is reached through the transition that fetches the guild first.
            Transition(router, "UI.Scripts.Page.Transition.MyGuildTransitionForUpdate", null);

            BuildGuildAdminPages(popups, myGuildView);

            // The guild button's transition picks between the player's guild and the office.
            var guildTransition = Transition(router, "UI.Scripts.Page.Transition.GuildTransition", null);
            Set(guildTransition, "GuildInformationOfficePageTransition", officeTransition);
            Set(guildTransition, "MyGuildPageTransition", myGuildTransition);
            var homeView = HomeView(router);
            Set(homeView, "_guildTransition", guildTransition);

            BuildChatPages(router, popups);
        }

        // A page of a category plate over a slide list, under its transition.
        private static Component SocialListPage(GameObject router, string transitionType, string viewType, string plateNode, string listNode)
        {
            var page = Prefab(viewType.Substring(viewType.LastIndexOf('.') + 1), viewType);
            var view = Get(page, viewType);
            SocialPlate(router, NodePart(view, plateNode, "UI.Scripts.Parts.Common.CategoryPlateView"));
            SocialCardList(NodePart(view, listNode, SOCIAL_SLIDE_LIST));
            return Transition(router, transitionType, page);
        }

        // A page's category plate: its home button goes to the home page through its controller
        // (nothing takes the plate's click otherwise); its sub-tutorial button sleeps until a page
        // binds it (its Start reads what Bind gives).
        private static void SocialPlate(GameObject router, Component plate)
        {
            var home = Get(Child(router, "MypageTransition"), "UI.Scripts.PageTransitions.Mypage.MypageTransition");
            SocialButtonGoes(plate, "_mypageButton", home);
            ((Component)Scripts.Get(plate, "_informationButtonView")).gameObject.SetActive(false);
        }

        // A list's cards, each made from a card prefab.
        private static void SocialCardList(Component slideList)
        {
            // A friend's card shows the friend's information part, which a tap opens the friend's profile from.
            var friendCard = PrefabPart(slideList, "_friendListCardFriendMain", "UI.Scripts.Parts.FriendListCardFriendMainView");
            NodeHolds(friendCard, "_friendInformationNode", "UI.Scripts.Parts.FriendInformationViewModel");
            PrefabPart(slideList, "_friendListCardFriendRequestView", "UI.Scripts.Parts.FriendListCardFriendRequestView");
            PrefabPart(slideList, "_friendListCardFriendApprovalView", "UI.Scripts.Parts.FriendListCardFriendApprovalView");
            PrefabPart(slideList, "_friendListCardFriendSearchView", "UI.Scripts.Parts.FriendListCardFriendSearchView");
            // A guild's card shows the guild's information part, whose button opens the guild's page.
            var guildCard = PrefabPart(slideList, "_guildInformationOfficeCardView", "UI.Scripts.Parts.Guild.GuildInfoOfficeCardView");
            NodeHolds(guildCard, "_guildInformationPartNode", "UI.Scripts.Parts.Guild.GuildInformationView");
        }

        // A popup of the view under its transition; the view's open and close play its animator.
        private static Component SocialPopup(GameObject popups, string transitionType, string viewType)
        {
            var page = Prefab(viewType.Substring(viewType.LastIndexOf('.') + 1), viewType);
            var view = Get(page, viewType);
            Wire(view, "_popupAnimation");
            Transition(popups, transitionType, page);
            return view;
        }

        private static Component SocialTransitionOf(GameObject popups, string transitionType)
        {
            return Get(Child(popups, transitionType.Substring(transitionType.LastIndexOf('.') + 1)), transitionType);
        }

        // A map of a condition's toggles: a toggle for each of its values (the object named after the
        // value under the map's), in one group, the first value's on, as a scene sets them.
        private static void SocialToggleMap(Component view, string mapField)
        {
            var map = Scripts.Get(view, mapField);
            var listField = map.GetType().GetFields()[0];
            var pairType = listField.FieldType.GetGenericArguments()[0];
            var valueType = pairType.GetField("Type").FieldType;
            var holder = Child(view.gameObject, char.ToUpperInvariant(mapField[1]) + mapField.Substring(2));
            var group = Add<ToggleGroup>(holder);
            var pairs = (System.Collections.IList)System.Activator.CreateInstance(listField.FieldType);
            foreach (var value in System.Enum.GetValues(valueType))
            {
                var pair = System.Activator.CreateInstance(pairType);
                var toggle = Add<Toggle>(Child(holder, value.ToString()));
                toggle.group = group;
                toggle.isOn = pairs.Count == 0;
                pairType.GetField("Type").SetValue(pair, value);
                pairType.GetField("Toggle").SetValue(pair, toggle);
                pairs.Add(pair);
            }
            listField.SetValue(map, pairs);
        }

        // Running a guild, opened by the guild page's management button: its members, join requests
        // and scouts (one page of three tabs), sub-masters, the master's hand-over, the profile, the
        // icon, and the member list's sort.
        private static void BuildGuildAdminPages(GameObject popups, Component myGuildView)
        {
            var adminView = SocialPopup(popups, "UI.Scripts.PageTransitions.GuildAdminTransition", "UI.Scripts.SubPage.Guild.GuildManagementView");
            SocialButtonGoes(myGuildView, "_guildManagementButton", SocialTransitionOf(popups, "UI.Scripts.PageTransitions.GuildAdminTransition"));

            // The three tabs' lists sit beside the page's view (which requires them), each with a list of its own.
            var manageView = SocialPopup(popups, "UI.Scripts.PageTransitions.GuildMemberAdminTransition", "UI.Scripts.SubPage.Guild.GuildMemberManageView");
            foreach (var tab in new[] { "ManageMemberListView", "ManageJoinRequestListView", "ManageScoutListView" })
            {
                var list = Get(manageView.gameObject, "UI.Scripts.SubPage.Guild." + tab);
                WireAll(list, 0);
                var node = Add(Child(manageView.gameObject, tab.Replace("Manage", string.Empty).Replace("View", string.Empty)), "UI.Scripts.Utils.NodeFactory");
                Set(node, "Prefab", Prefab("Prefab"));
                Set(list, "_slideList", node);
                SocialMemberCards(NodePart(list, "_slideList", GUILD_MEMBER_CARDS));
            }

            var subMasterView = SocialPopup(popups, "UI.Scripts.PageTransitions.SubMasterChangeTransition", "UI.Scripts.SubPage.Guild.SubMasterChangeView");
            SocialMemberCards(NodePart(subMasterView, "_slideListNode", GUILD_MEMBER_CARDS));
            var delegationView = SocialPopup(popups, "UI.Scripts.PageTransitions.GuildMasterTransferTransition", "UI.Scripts.SubPage.Guild.MasterDelegationView");
            SocialMemberCards(NodePart(delegationView, "_slideListNode", GUILD_MEMBER_CARDS));
            var profileView = SocialPopup(popups, "UI.Scripts.PageTransitions.GuildProfileEditTransition", "UI.Scripts.SubPage.Guild.GuildProfileEditView");
            foreach (var map in new[] { "_autoApprovalMap", "_guildPlayStyleMap", "_activityTimeMap" })
            {
                SocialToggleMap(profileView, map);
            }
            var iconView = SocialPopup(popups, "UI.Scripts.PageTransitions.Guild.GuildIconDetailTransition", "UI.Scripts.SubPage.Guild.GuildIconDetailView");
            PrefabPart(NodePart(iconView, "_slideListNodeFactory", "UI.Scripts.Parts.Guild.SlideListGuildIconSelectView"),
                "_guildIconImage", "UI.Scripts.Parts.Guild.SelectedGuildIconView");
            // The member list's sort: a toggle for each order, in one group.
            var sortView = SocialPopup(popups, "UI.Scripts.PageTransitions.GuildMemberSortSettingTransition", "UI.Scripts.SubPage.Guild.SortGuildView");
            var sortGroup = Add<ToggleGroup>(Child(sortView.gameObject, "SortToggleGroup"));
            foreach (var toggle in new[] { "_defaultToggle", "_lastLoginToggle", "_userRankToggle", "_weklyAchievementPointToggle" })
            {
                ((Toggle)Scripts.Get(sortView, toggle)).group = sortGroup;
            }

            // The management page's buttons that open a page through their controllers, as its prefab does.
            SocialButtonGoes(adminView, "_profileEditButton", SocialTransitionOf(popups, "UI.Scripts.PageTransitions.GuildProfileEditTransition"));
            SocialButtonGoes(adminView, "_subMasterChangeButton", SocialTransitionOf(popups, "UI.Scripts.PageTransitions.SubMasterChangeTransition"));
            SocialButtonGoes(adminView, "_masterDelegationButton", SocialTransitionOf(popups, "UI.Scripts.PageTransitions.GuildMasterTransferTransition"));
        }

        // Another player's parties: a slot of members for each quest party, paged by the picker, and
        // one slot for the arena party (the party select's parts, as Scenes.Quest builds them).
        private static void BuildPartyInformation(GameObject popups)
        {
            var view = SocialPopup(popups, "UI.Scripts.PageTransitions.Popup.SubPage.PartyInformationTransition", "UI.Scripts.Page.PartyInformationView");
            var parties = (int)Scripts.Find("UI.Scripts.PageViewModels.UnitPage.Party.PartyChangeOverPartsAViewModel")
                .GetField("MAX_PARTY", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            var nodeType = Scripts.Find("UI.Scripts.Utils.NodeFactory");
            var nodes = System.Array.CreateInstance(nodeType, parties);
            for (var i = 0; i < parties; i++)
            {
                var node = Add(Child(view.gameObject, "PartyNode" + i), "UI.Scripts.Utils.NodeFactory");
                Add<Picker.PickerItem>(node.gameObject);
                QuestPartyMembers(Add((GameObject)Scripts.Get(node, "Prefab"), "UI.Scripts.Parts.PartyOrganizationCharacterListView"));
                nodes.SetValue(node, i);
            }
            Set(view, "_listPrtyOrganizationCharacterListNode", nodes);
            QuestPartyMembers(NodePart(view, "_partyOrganizationCharacterListNode", "UI.Scripts.Parts.PartyOrganizationCharacterListView"));
            Add(((Component)Scripts.Get(view, "_pickerScrollRect")).gameObject, "UI.Scripts.Common.ScrollRectBehaviour");
            var picker = NodePart(view, "_partyChangePartsANode", "UI.Scripts.Parts.PartyChangeOverPartsAView");
            var names = (System.Collections.IList)Scripts.Get(picker, "_partyNameTextList");
            var pageIcons = (System.Collections.IList)Scripts.Get(picker, "_currentPageIconList");
            for (var i = 0; i < parties; i++)
            {
                var name = Child(picker.gameObject, "PartyNameText" + i);
                Add<Picker.PickerItem>(name);
                names.Add(Add<Text>(name));
                pageIcons.Add(Add<Image>(Child(picker.gameObject, "CurrentPageIcon" + i)));
            }
        }

        // A list of guild members' cards, one prefab for each kind of list.
        private static void SocialMemberCards(Component list)
        {
            foreach (var card in new[] { "SubMasterChangeCardView:_subMasterChangeList", "MasterDelegationCardView:_masterDelegationList",
                "ScoutManagementCardView:_scoutManagementCardList", "MemberManagementCardView:_memberManagementCardList",
                "JoinRequestManagementCardView:_joinRequestManagementCardList" })
            {
                var parts = card.Split(':');
                PrefabPart(list, parts[1], "UI.Scripts.Parts.Guild." + parts[0]);
            }
        }

        // A sort toggle of the group, with its label.
        private static void SocialSortToggle(Component view, string field, ToggleGroup group, string label)
        {
            var toggle = (Toggle)Scripts.Get(view, field);
            toggle.group = group;
            Add<Text>(Child(toggle.gameObject, "Label")).text = label;
        }

        // A list of guild cards (scouts, or join requests), each made from its card prefab.
        private static void SocialGuildCards(Component view)
        {
            var list = NodePart(view, "_slideListNodeFactory", "UI.Scripts.Parts.Guild.SlideListGuildView");
            PrefabPart(list, "_scoutCardView", "UI.Scripts.Parts.Guild.GuildScoutCardView");
            PrefabPart(list, "_applyingCardView", "UI.Scripts.Parts.Guild.GuildApplyingCardView");
        }

        // A page's buttons (field, transition, field, transition...) that go to other pages.
        private static void SocialTabs(Component transition, string viewType, params object[] buttons)
        {
            var view = Get((GameObject)Scripts.Get(transition, "_pagePrefab"), viewType);
            for (var i = 0; i < buttons.Length; i += 2)
            {
                SocialButtonGoes(view, (string)buttons[i], (Component)buttons[i + 1]);
            }
        }

        // A button that goes to a page through its controller, as its prefab does.
        private static void SocialButtonGoes(Component script, string buttonField, Component transition)
        {
            var button = ((Component)Scripts.Get(script, buttonField)).gameObject;
            Set(Add(button, "UI.Scripts.Parts.ButtonController"), "_transition", transition);
        }
    }
}
