using System;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The rest of the other menu (PageRouter/MyPageView/OtherButton): the data transfer code
    /// (DataLinkageButton), and its use on a new device from the title's federation button
    /// (PageRouter/TitleAppView/FederationButtonGameObject).
    /// </summary>
    public static partial class Scenes
    {
        private const string OTHER_DATA_LINKAGE_VIEW = "UI.Scripts.SubPage.DataLinkageView";

        private const string OTHER_DATA_FEDERATION_VIEW = "UI.Scripts.SubPage.DataFederationView";

        // TitleAppView's question before the transfer (Button2 goes on), and DataFederationViewModel's
        // popups: the account the code names (Button1 takes it over), a wrong code, the link done or not.
        private const int OTHER_FEDERATION_CONFIRM_POPUP_ID = 1;

        private const int OTHER_FEDERATION_ACCOUNT_POPUP_ID = 2;

        private const int OTHER_FEDERATION_SUCCEEDED_POPUP_ID = 3;

        private const int OTHER_FEDERATION_FAILED_POPUP_ID = 4;

        private const int OTHER_FEDERATION_WRONG_CODE_POPUP_ID = 7;

        // DataLinkageViewModel's warning before a code is issued again.
        private const int OTHER_REISSUE_POPUP_ID = 271;

        static partial void BuildOtherPages(GameObject router, GameObject popups)
        {
            // The transfer code: the id and password issued, when, until when, and the copy buttons.
            var linkage = Prefab("DataLinkageView", OTHER_DATA_LINKAGE_VIEW);
            Wire(Get(linkage, OTHER_DATA_LINKAGE_VIEW), "_popupAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.DataLinkageTransition", linkage);
            OtherCommonPopup(popups, OTHER_REISSUE_POPUP_ID, 2, null);

            // The transfer on the new device: the code and password typed, then FederationButton.
            var federation = Prefab("DataFederationView", OTHER_DATA_FEDERATION_VIEW);
            Wire(Get(federation, OTHER_DATA_FEDERATION_VIEW), "_popupAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.DataFederationTransition", federation);
            OtherCommonPopup(popups, OTHER_FEDERATION_CONFIRM_POPUP_ID, 2, null);
            // The account found shows its icon, name and rank.
            OtherCommonPopup(popups, OTHER_FEDERATION_ACCOUNT_POPUP_ID, 2, Prefab("UserBasicInformation", "UI.Scripts.Parts.Common.UserBasicInformationView"));
            OtherCommonPopup(popups, OTHER_FEDERATION_SUCCEEDED_POPUP_ID, 1, null);
            OtherCommonPopup(popups, OTHER_FEDERATION_FAILED_POPUP_ID, 1, null);
            OtherCommonPopup(popups, OTHER_FEDERATION_WRONG_CODE_POPUP_ID, 1, null);
        }

        // A common popup by its ID with its first buttons, named for its ID as two may stand one over the
        // other (PopupController/CommonPopup2/Button1), and the part it shows under its text.
        private static void OtherCommonPopup(GameObject popups, int id, int buttons, GameObject otherPrefab)
        {
            var transition = Add(Child(popups, "CommonPopupTransition" + id), "UI.Scripts.PageTransitions.CommonPopupTransition");
            if (transition == null)
            {
                return;
            }
            Set(transition, "_pagePrefab", Prefab("CommonPopup" + id, "UI.Scripts.Parts.CommonPopup.CommonPopup"));
            var config = Scripts.Get(transition, "_config");
            Scripts.Set(config, "Id", id);
            for (var i = 1; i <= buttons; i++)
            {
                var button = Resources.CreatePrefab("Button");
                Add<Button>(button);
                var buttonConfig = Activator.CreateInstance(Scripts.Find("PopupButtonConfig"));
                Scripts.Set(buttonConfig, "ButtonPrefab", button);
                Scripts.Set(config, "Button" + i, buttonConfig);
            }
            Scripts.Set(config, "OtherPrefab", otherPrefab);
        }
    }
}
