/*
 * Constant IDs for friend-screen popups, in the range 101 to 140. The constants are not declared
 * in numeric order, and each value appears only once, so a lookup by ID finds exactly one
 * constant. The values 107 and 132 to 139 are not used here.
 */
namespace Program.Scripts.Domains.Friend
{
    public static class FriendPopupIDList
    {
        public const int DELETE_FRIEND_CONFIRM_POPUP_ID = 101;
        public const int SUCCESS_SEND_GREETING_POPUP_ID = 102;
        public const int FAILED_AP_SEND_GREETING_POPUP_ID = 103;
        public const int FAILED_SEND_GREETING_POPUP_ID = 104;
        public const int SUCCESS_RECEIVE_GREETING_POPUP_ID = 105;
        public const int FAILED_AP_RECEIVE_GREETING_POPUP_ID = 106;
        public const int SUCCESS_BULK_SEND_GREETING_POPUP_ID = 108;
        public const int FAILED_BULK_SEND_GREETING_POPUP_ID = 109;
        public const int SUCCESS_BULK_RECEIVE_GREETING_POPUP_ID = 110;
        public const int FAILED_BULK_RECEIVE_GREETING_POPUP_ID = 111;
        public const int REQUEST_CONFIRM_POPUP_ID = 112;
        public const int REQUEST_SUCCESS_POPUP_ID = 113;
        public const int REQUEST_FAILD_POPUP_ID = 114;
        /// <summary>
        /// The bulk cancel IDs 117 and 118 are declared before the single cancel IDs 115 and 116.
        /// </summary>
        public const int CONFIRM_BULK_FRIEND_REQUEST_CANCEL_POPUP_ID = 117;
        public const int RESULT_BULK_FRIEND_REQUEST_CANCEL_POPUP_ID = 118;
        public const int CONFIRM_FRIEND_REQUEST_CANCEL_POPUP_ID = 115;
        public const int RESULT_FRIEND_REQUEST_CANCEL_POPUP_ID = 116;
        public const int APPROVAL_CONFIRM_POPUP_ID = 119;
        public const int APPROVAL_SUCCESS_POPUP_ID = 120;
        public const int APPROVAL_FAILED_POPUP_ID = 121;
        public const int REJECT_CONFIRM_POPUP_ID = 122;
        public const int REJECT_SUCCESS_POPUP_ID = 123;
        /// <summary>
        /// A failed single reject uses 131, which is out of sequence with the 122 and 123 reject
        /// IDs above it.
        /// </summary>
        public const int REJECT_FAILED_POPUP_ID = 131;
        public const int BULK_APPROVAL_CONFIRM_POPUP_ID = 124;
        public const int BULK_APPROVAL_SUCCESS_POPUP_ID = 125;
        public const int BULK_APPROVAL_FAILED_FRIEND_MAX_POPUP_ID = 126;
        public const int BULK_REJECT_CONFIRM_POPUP_ID = 129;
        public const int BULK_REJECT_SUCCESS_POPUP_ID = 130;

        /// <summary>
        /// The bulk approval failure IDs 127 and 128 and the bulk reject failure ID 140 sit apart
        /// from their groups, so check values rather than position before adding an ID.
        /// </summary>
        public const int BULK_APPROVAL_FAILED_OTHER_POPUP_ID = 127;
        public const int BULK_APPROVAL_FRIEND_ERROR_POPUP_ID = 128;
        public const int BULK_REJECT_FAILED_POPUP_ID = 140;
    }
}
