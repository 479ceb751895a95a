using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// Chat, opened by the home page's chat button (MyPageView._chatButtonData, pressed at
    /// PageRouter/MyPageView/ChatButtonData/Button(Clone)): the rooms with their last lines, the
    /// choice of a friend or guild member to talk to, and a room's lines with the message plate.
    /// </summary>
    public static partial class Scenes
    {
        private const string CHAT_ROOMS = "UI.Scripts.Parts.SlideListChatList1W4HView";

        private static void BuildChatPages(GameObject router, GameObject popups)
        {
            // The rooms: a card for each, each opening its room.
            var mainView = SocialPopup(popups, "UI.Scripts.PageTransitions.Popup.SubPage.ChatMainTransition", "UI.Scripts.SubPage.View.ChatMainView");
            // (Its node is named like the room's view, ChatListView, which its prefab doesn't hold.)
            var roomsNode = (Component)Scripts.Get(mainView, "_chatListView");
            Scripts.Set(roomsNode, "Prefab", Prefab("Prefab"));
            ChatRooms(NodePart(mainView, "_chatListView", CHAT_ROOMS));

            // Whom to talk to: the friends and the guild's members, each a card.
            var selectView = SocialPopup(popups, "UI.Scripts.PageTransitions.Popup.SubPage.ChatSelectTransition", "UI.Scripts.SubPage.View.ChatSelectView");
            ChatRooms(NodePart(selectView, "_friendSlideListChatListPartsNode", CHAT_ROOMS));
            ChatRooms(NodePart(selectView, "_guildSlideListChatListPartsNode", CHAT_ROOMS));
            // The rooms' button to it closes the rooms, and its controller opens it, as its prefab does.
            SocialButtonGoes(mainView, "_chatOpponentSelectionButton",
                SocialTransitionOf(popups, "UI.Scripts.PageTransitions.Popup.SubPage.ChatSelectTransition"));

            // A room: its lines, another's or the player's own, and the message plate, whose input
            // field checks its line feeds.
            var listView = SocialPopup(popups, "UI.Scripts.PageTransitions.Popup.SubPage.ChatListTransition", "UI.Scripts.SubPage.View.ChatListView");
            foreach (var lines in new[] { "_personalChatTextView", "_guildChatTextView" })
            {
                var textView = (Component)Scripts.Get(listView, lines);
                PrefabPart(textView, "_chatInformationOpponentView", "UI.Scripts.Parts.Common.ChatInformationOpponentView");
                PrefabPart(textView, "_chatInformationPlayerView", "UI.Scripts.Parts.Common.ChatInformationPlayerView");
                // The lines' scroll view: its content is sized to the lines it holds.
                var content = Child(((Component)Scripts.Get(textView, "_scrollRect")).gameObject, "Content");
                Add<RectTransform>(content);
                Add<ContentSizeFitter>(content);
            }
            var plate = (Component)Scripts.Get(listView, "_messagePlateView");
            Add(((Component)Scripts.Get(plate, "_inputField")).gameObject, "ReplaceInputLinefeed");

            // The home page's chat button opens the rooms through the button's controller, as its prefab does.
            var chatButton = (GameObject)Scripts.Get(Scripts.Get(HomeView(router), "_chatButtonData"), "ChildPrefab");
            Set(Add(chatButton, "UI.Scripts.Parts.ButtonController"), "_transition",
                SocialTransitionOf(popups, "UI.Scripts.PageTransitions.Popup.SubPage.ChatMainTransition"));
        }

        // A list of rooms or people, each card made from its prefab.
        private static void ChatRooms(Component list)
        {
            PrefabPart(list, "_chatListPartsView", "UI.Scripts.Parts.ChatListPartsView");
            PrefabPart(list, "_chatSelectInfomationView", "UI.Scripts.Parts.ChatSelectInformationView");
        }
    }
}
