using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The common popups every scene holds under its popup controller, which knows them by their IDs
    /// (CommonPopupTransition): each ID that the game's code opens (by PopupController's
    /// GetCommonPopupTransition and the calls that open one by ID, ErrorPopupController's among
    /// them), made from the common popup prefab, named for its ID as two may stand one over the
    /// other (PopupController/CommonPopup2/Button1). Their texts are the scene's settings, blank here.
    /// </summary>
    public static partial class Scenes
    {
        // The popups whose caller takes any button: an OK (Button1) alone.
        private static readonly int[] NOTICE_POPUP_IDS =
        {
            3, 4, 5, 6, 7, 9, 10, 17, 21, 23, 27, 28, 29, 30, 32, 33, 34, 35, 36, 37, 41, 42, 51, 53, 54, 56, 57, 59, 65, 66,
            71, 81, 82, 93, 94, 95, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 113, 114, 116, 118, 120, 121, 123, 125,
            126, 127, 128, 130, 131, 135, 139, 140, 142, 143, 144, 147, 148, 149, 151, 162, 163, 164, 166, 168, 169, 170, 172,
            175, 176, 178, 181, 182, 184, 187, 188, 190, 191, 193, 197, 198, 201, 203, 204, 205, 207, 208, 210, 211, 212, 213,
            214, 215, 220, 222, 223, 224, 231, 232, 233, 234, 236, 237, 240, 241, 242, 243, 255, 256, 257, 281, 282, 283, 284,
            285, 291, 302, 303, 306, 313, 315, 316, 318, 320, 1003, 1004, 1006, 1007, 1008, 2000, 2003, 2004, 2005, 2006, 2007,
            2008, 9001,
        };

        // The choices, whose caller tells Button1 from Button2 (one goes ahead, the other declines).
        private static readonly int[] CHOICE_POPUP_IDS =
        {
            1, 2, 12, 16, 22, 25, 26, 31, 52, 55, 58, 60, 91, 92, 101, 112, 115, 117, 119, 122, 124, 129, 133, 141, 145, 146,
            161, 165, 167, 171, 174, 177, 180, 183, 185, 186, 189, 192, 195, 196, 199, 200, 202, 206, 209, 221, 235, 238, 239,
            252, 253, 254, 271, 301, 304, 305, 307, 308, 312, 314, 317, 321, 1000, 1001, 1002, 2001, 2002,
        };

        // The popups whose caller names a third button too: the title's update goes to the store by it, the
        // tutorial's resume resumes, an item's detail and the arena's class up close by it, and the
        // download's and the cache clear's outcomes set its sound.
        private static readonly int[] THIRD_BUTTON_POPUP_IDS = { 1, 5, 71, 143, 313, 315, 9001 };

        private static void BuildCommonPopups(GameObject popups)
        {
            var parts = CommonPopupParts();
            foreach (var id in NOTICE_POPUP_IDS.Concat(CHOICE_POPUP_IDS))
            {
                var transition = Add(Child(popups, "CommonPopupTransition" + id), "UI.Scripts.PageTransitions.CommonPopupTransition");
                Set(transition, "_pagePrefab", Prefab("CommonPopup" + id, "UI.Scripts.Parts.CommonPopup.CommonPopup"));
                var config = Scripts.Get(transition, "_config");
                Scripts.Set(config, "Id", id);
                // Texts the scene leaves blank: Unity's serialized strings are empty, never null.
                Scripts.Set(config, "TitleText", string.Empty);
                Scripts.Set(config, "BodyText", string.Empty);
                CommonPopupButton(config, 1);
                if (Array.IndexOf(CHOICE_POPUP_IDS, id) >= 0)
                {
                    CommonPopupButton(config, 2);
                }
                if (Array.IndexOf(THIRD_BUTTON_POPUP_IDS, id) >= 0)
                {
                    CommonPopupButton(config, 3);
                }
                GameObject part;
                Scripts.Set(config, "OtherPrefab", parts.TryGetValue(id, out part) ? part : null);
            }
        }

        // A button of the popup's settings: its prefab holds the controller whose sound some callers set.
        private static void CommonPopupButton(object config, int number)
        {
            var prefab = Prefab("Button" + number, "UI.Scripts.Parts.ButtonController");
            Add<Button>(prefab);
            var button = Activator.CreateInstance(Scripts.Find("PopupButtonConfig"));
            Scripts.Set(button, "ButtonPrefab", prefab);
            Scripts.Set(config, "Button" + number, button);
        }

        // What a popup shows under its text, where its caller binds it.
        private static Dictionary<int, GameObject> CommonPopupParts()
        {
            var parts = new Dictionary<int, GameObject>
            {
                // The transfer's account found: its icon, name and rank.
                { 2, Prefab("UserBasicInformation", "UI.Scripts.Parts.Common.UserBasicInformationView") },
                // The confirmation before a main quest's episode: its card.
                { 22, Prefab("MainQuestStoryCard", "UI.Scripts.Parts.Quest.MainQuestStoryCardView") },
                // An item's detail.
                { 71, Prefab("ItemListNodeLarge", "UI.Scripts.Parts.ItemListNodeLargeView") },
                // What a line bought gave, and the event's keys given on the first visit.
                { 234, CommonPopupItemGet() },
                { 2000, CommonPopupItemGet() },
                // The confirmation before an event's episode: the chapter's card.
                { 2002, Prefab("LimitedQuestStoryImageCard", "UI.Scripts.Parts.LimitedQuestStoryImageCardView") },
                // A character episode's first reading: its reward.
                { 303, Prefab("RewardObtainView", "UI.Scripts.Parts.RewardObtainView") },
            };
            // The greetings' outcomes show the AP before and after.
            foreach (var id in new[] { 102, 105, 108, 109, 110, 111 })
            {
                parts[id] = Prefab("BeforeAndAfterRecoveryApView", "UI.Scripts.Parts.Common.BeforeAndAfterRecoveryApView");
            }
            return parts;
        }

        // What was got, in the thumbnail of its kind.
        private static GameObject CommonPopupItemGet()
        {
            var got = Prefab("ItemGetView", "ItemGetView");
            var view = Get(got, "ItemGetView");
            Add((GameObject)Scripts.Get(view, "_characterGameObject"), "UI.Scripts.Parts.CommonUnitThumbnail");
            Add((GameObject)Scripts.Get(view, "_equipmentGameObject"), "UI.Scripts.Parts.CommonEquipmentThumbnail");
            Add((GameObject)Scripts.Get(view, "_itemGameObject"), "UI.Scripts.Parts.CommonItemThumbnail");
            return got;
        }
    }
}
