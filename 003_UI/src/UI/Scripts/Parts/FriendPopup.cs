/*
 * Opens the common popups for greeting results by popup ID and closes the popup whenever it
 * reports a choice. Single-friend successes pass the friend's name to FriendPopupFormatter and
 * show the action points before and after, while failures open a plain popup. Bulk results take
 * their IDs from FriendBulkGreetingPopupFormatter and pass the recovered, before and after points
 * to both that formatter and the view model. Each public method is a thin call into one of three
 * private openers.
 */
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Popup.CommonPopup;
using UnityEngine;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// The popups that report a greeting sent to or received from friends. The ones for a single
    /// friend also show the action points before and after; each closes on any button.
    /// </summary>
    public static class FriendPopup
    {
        // Popup 101 asks before a greeting is sent; the results follow it.
        private const int SEND_GREETING_SUCCESS_POPUP_ID = 102;
        /// <summary>
        /// Each failure result has two popups: one for an AP failure and one for any other failure.
        /// </summary>
        private const int SEND_GREETING_AP_FAILED_POPUP_ID = 103;
        private const int SEND_GREETING_FAILED_POPUP_ID = 104;
        private const int RECEIVE_GREETING_SUCCESS_POPUP_ID = 105;
        private const int RECEIVE_GREETING_AP_FAILED_POPUP_ID = 106;
        private const int RECEIVE_GREETING_FAILED_POPUP_ID = 107;

        public static void ShowSendGreetingSuccessPopup(Component parent, string userName, int beforeAP, int afterAP)
        {
            // The ID is passed twice, once to open the popup and once to build its formatter, so
            // the two must be changed together.
            OpenWithAp(SEND_GREETING_SUCCESS_POPUP_ID, new FriendPopupFormatter(SEND_GREETING_SUCCESS_POPUP_ID, userName), parent, beforeAP, afterAP);
        }

        public static void ShowSendGreetingAPFailedPopup(Component parent)
        {
            Open(SEND_GREETING_AP_FAILED_POPUP_ID, parent);
        }

        public static void ShowSendGreetingFailedPopup(Component parent)
        {
            Open(SEND_GREETING_FAILED_POPUP_ID, parent);
        }

        public static void ShowReceiveGreetingResultSuccessPopup(Component parent, string userName, int beforeAP, int afterAP)
        {
            OpenWithAp(RECEIVE_GREETING_SUCCESS_POPUP_ID, new FriendPopupFormatter(RECEIVE_GREETING_SUCCESS_POPUP_ID, userName), parent, beforeAP, afterAP);
        }

        public static void ShowReceiveGreetingAPFailedPopup(Component parent)
        {
            Open(RECEIVE_GREETING_AP_FAILED_POPUP_ID, parent);
        }

        public static void ShowReceiveGreetingResultFailedPopup(Component parent)
        {
            Open(RECEIVE_GREETING_FAILED_POPUP_ID, parent);
        }

        public static void ShowBulkSendGreetingSuccessPopup(Component parent, int recoverAP, int beforeAP, int afterAP)
        {
            // Bulk success and bulk failure take the same AP values; only the popup ID differs.
            OpenBulk(FriendBulkGreetingPopupFormatter.SUCCESS_BULK_SEND_GREETING_POPUP_ID, parent, recoverAP, beforeAP, afterAP);
        }

        public static void ShowBulkSendGreetingFailedPopup(Component parent, int recoverAP, int beforeAP, int afterAP)
        {
            OpenBulk(FriendBulkGreetingPopupFormatter.FAILED_BULK_SEND_GREETING_POPUP_ID, parent, recoverAP, beforeAP, afterAP);
        }

        public static void ShowBulkReceiveGreetingResultSuccessPopup(Component parent, int recoverAP, int beforeAP, int afterAP)
        {
            OpenBulk(FriendBulkGreetingPopupFormatter.SUCCESS_BULK_RECEIVE_GREETING_POPUP_ID, parent, recoverAP, beforeAP, afterAP);
        }

        public static void ShowBulkReceiveGreetingResultFailedPopup(Component parent, int recoverAP, int beforeAP, int afterAP)
        {
            OpenBulk(FriendBulkGreetingPopupFormatter.FAILED_BULK_RECEIVE_GREETING_POPUP_ID, parent, recoverAP, beforeAP, afterAP);
        }

        private static void Open(int popupID, Component parent)
        {
            // The selection value is discarded, and the same parent is given to both the open and
            // the close call.
            CommonPopupUtil.Open(popupID, parent, _ => CommonPopupUtil.Close(parent));
        }

        private static void OpenWithAp(int popupID, FriendPopupFormatter formatter, Component parent, int beforeAP, int afterAP)
        {
            // Here the AP values feed only the view model; the formatter was built from the ID and
            // the name alone.
            CommonPopupUtil.OpenBeforeAndAfterRecoveryApPopup(popupID, formatter,
                new BeforeAndAfterRecoveryApViewModel(beforeAP, afterAP), parent, _ => CommonPopupUtil.Close(parent));
        }

        private static void OpenBulk(int popupID, Component parent, int recoverAP, int beforeAP, int afterAP)
        {
            // Unlike OpenWithAp, the AP values reach the formatter as well as the view model, and
            // recoverAP reaches only the formatter.
            CommonPopupUtil.OpenBeforeAndAfterRecoveryApPopup(popupID, new FriendBulkGreetingPopupFormatter(recoverAP, beforeAP, afterAP),
                new BeforeAndAfterRecoveryApViewModel(beforeAP, afterAP), parent, _ => CommonPopupUtil.Close(parent));
        }
    }
}
