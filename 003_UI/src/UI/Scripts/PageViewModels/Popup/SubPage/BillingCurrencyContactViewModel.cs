/*
 * Backs a billing-currency contact form. The constructor seeds the date and time pickers with the
 * current local time, reads the account ID from MyData and fixes the platform to Android. Sending
 * stops with a warning event when the order number is empty. Otherwise it turns the four pickers'
 * selected items into a date and time and passes them, with the app version and build number, to
 * OpenNewMail. Closing first asks for confirmation through a common popup.
 */
using System;
using Picker;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Contact;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Route;
using Program.Scripts.Utils;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class BillingCurrencyContactViewModel : IBillingCurrencyContactViewModel
    {
        /// <summary>
        /// Emits once for each send attempt whose order number is null or empty; nothing else
        /// happens for that attempt.
        /// </summary>
        private readonly Subject<Unit> _emptyOrderNumber = new Subject<Unit>();

        private readonly Subject<PlatformType> _showQuestionOrderNumberPopup = new Subject<PlatformType>();

        private readonly Component _parent;
        private int _accountID;
        private PlatformType _platformType;

        public BillingCurrencyContactViewModel(Component parent)
        {
            _parent = parent;
            SetThisDatePositionIndex();
            SetUserData();
        }

        public int AccountID => _accountID;

        public int InitialPositionItemIndexMonth { get; private set; }
        public int InitialPositionItemIndexDay { get; private set; }
        public int InitialPositionItemIndexHour { get; private set; }
        public int InitialPositionItemIndexMinute { get; private set; }

        public PlatformType PlatformType => _platformType;

        public IObservable<Unit> RequestWarningEmptyOrderNumber => _emptyOrderNumber;

        public IObservable<PlatformType> ShowQuestionOrderNumberPopup => _showQuestionOrderNumberPopup;

        public void OnClickQuestionOrderNumberButton()
        {
            _showQuestionOrderNumberPopup.OnNext(PlatformType);
        }

        /// <summary>
        /// Popup ID handed to CommonPopupUtil.Open for the cancel confirmation.
        /// </summary>
        private const int CANCEL_CONTACT_POPUP_ID = 321;
        public void OnClickCloseButton()
        {
            CommonPopupUtil.Open(
                CANCEL_CONTACT_POPUP_ID,
                _parent,
                select =>
                {
                    // Button1 or Close only dismisses the confirmation and keeps the form; any
                    // other choice closes every popup.
                    switch (select)
                    {
                        case SelectType.Button1:
                        case SelectType.Close:
                            CommonPopupUtil.Close(_parent);
                            break;
                        default:
                            PopupController.Instance.CloseAllStartAsCoroutine();
                            break;
                    }
                });
        }

        public void OnClickSendingButton(string orderNumber, PickerScrollRect month, PickerScrollRect day, PickerScrollRect hour, PickerScrollRect minute)
        {
            if (string.IsNullOrEmpty(orderNumber))
            {
                _emptyOrderNumber.OnNext(Unit.Default);
                return;
            }

            // Each picker's child PickerItems are collected, so the selected item's position in
            // that list gives the chosen value.
            var pickerItemListMonth = month.GetComponentsInChildren<PickerItem>();
            var pickerItemListDay = day.GetComponentsInChildren<PickerItem>();
            var pickerItemListHour = hour.GetComponentsInChildren<PickerItem>();
            var pickerItemListMinute = minute.GetComponentsInChildren<PickerItem>();

            // Month and day are 1-based, while hour and minute are 0-based. With the third month
            // item and the first hour item selected, month is 3 and hour is 0.
            var month1Origin = pickerItemListMonth.FindIndex(month.GetSelectedPickerItem()) + 1;
            var day1Origin = pickerItemListDay.FindIndex(day.GetSelectedPickerItem()) + 1;
            var hour0Origin = pickerItemListHour.FindIndex(hour.GetSelectedPickerItem());
            var minute0Origin = pickerItemListMinute.FindIndex(minute.GetSelectedPickerItem());

            var version = VersionUtil.Version;
            var buildVersion = BundleVersion.GetBuildNumber();
            
            OpenNewMail.BillingCurrencyContactMail(AccountID, orderNumber, month1Origin, day1Origin, hour0Origin, minute0Origin, version, buildVersion);
        }

        private void SetThisDatePositionIndex()
        {
            // These indices mirror OnClickSendingButton. On 5 March at 14:07 local time they are
            // month 2, day 4, hour 14 and minute 7, which map back to 3, 5, 14 and 7 when sending.
            var now = DateTime.Now;

            InitialPositionItemIndexMonth = now.Month - 1;
            InitialPositionItemIndexDay = now.Day - 1;
            InitialPositionItemIndexHour = now.Hour;
            InitialPositionItemIndexMinute = now.Minute;
        }

        private void SetUserData()
        {
            _accountID = MyData.GameUser.ID.Value;
            _platformType = PlatformType.Android;
        }
    }
}
