/*
 * Backs the question-contact popup. The constructor stores the parent component and reads the
 * current game user's ID. Closing first asks for confirmation through a common popup. Sending
 * opens a contact mail carrying the account ID, the selected reply, the app version and the build
 * number.
 */
using System;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Contact;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Route;
using UnityEngine;
using VersionUtil = Program.Scripts.Utils.VersionUtil;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class QuestionContactViewModel : IQuestionContactViewModel
    {
        private readonly Component _parent;
        // ユーザーID
        private int _accountID;
        /// <summary>
        /// Common popup shown as the cancel confirmation in OnClickCloseButton.
        /// </summary>
        private int CANCEL_CONTACT_POPUP_ID = 321;

        public QuestionContactViewModel(Component parent)
        {
             _parent = parent;
            // Read once here, so AccountID does not follow later changes to the user ID.
            _accountID = MyData.GameUser.ID.Value;

        }

        /// <summary>
        /// ユーザーID
        /// </summary>
        public int AccountID => _accountID;

        public void OnClickCloseButton()
        {
            CommonPopupUtil.Open(CANCEL_CONTACT_POPUP_ID, _parent, (select) =>
            {
                // Button1 or Close dismisses only the confirmation and keeps the contact form
                // open; any other choice closes every popup.
                if (select == SelectType.Button1 || select == SelectType.Close)
                {
                    CommonPopupUtil.Close(_parent);
                }
                else
                {
                    PopupController.Instance.CloseAllStartAsCoroutine();
                }
            });
        }

        public void OnClickSendingButton(string selectedReply)
        {
            string version = VersionUtil.Version;

            // The build number is sent alongside the app version string.
            string bundleVersion = BundleVersion.GetBuildNumber();
            OpenNewMail.QuestionContactMail(AccountID, selectedReply, version, bundleVersion);

        }
    }
}
