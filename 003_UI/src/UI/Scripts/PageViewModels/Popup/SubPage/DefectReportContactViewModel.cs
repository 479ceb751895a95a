/*
 * Backs the defect-report form. At construction it records the user's account ID and the current
 * month, day and hour as zero-based picker positions. The close button asks for confirmation
 * before the form is abandoned. The send button reads the chosen reply option and the three date
 * pickers, and passes them with the app version and build number to OpenNewMail.
 */
using System;
using System.Linq;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Utils;
using Picker;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Contact;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// 不具合報告するモーダルの、ビューモデル。
    /// </summary>
    public class DefectReportContactViewModel : IDefectReportContactViewModel
    {
        private const int cancelContactPopupId = 321;
        /// <summary>
        /// 呼び出し元となるGameObject。
        /// </summary>
        private readonly Component _parent;

        /// <summary>
        /// アカウントの数値ID。
        /// </summary>
        private readonly int _accountID;
        /// <summary>
        /// アカウントの数値ID。
        /// </summary>
        public int AccountID => _accountID;
        /// <summary>
        /// 発生日時(月)の初期位置。
        /// </summary>
        public int InitialPositionItemIndexMonth { get; private set; }
        /// <summary>
        /// 発生日時(日)の初期位置。
        /// </summary>
        public int InitialPositionItemIndexDay { get; private set; }
        /// <summary>
        /// 発生日時(時間)の初期位置。
        /// </summary>
        public int InitialPositionItemIndexHour { get; private set; }

        /// <summary>
        /// 生成時。
        /// </summary>
        /// <param name="parent"></param>
        public DefectReportContactViewModel(Component parent)
        {
            _parent = parent;

            // 今月を取得して、表示する。
            SetThisDatePositionIndex();

            // IDは毎回代わるわけないので、作成する。
            _accountID = MyData.GameUser.ID.Value;
        }

        /// <summary>
        /// 閉じるボタン実行時。
        /// </summary>
        public void OnClickCloseButton()
        {
            CommonPopupUtil.Open(cancelContactPopupId, _parent,
                select =>
                {
                    // Button1 or Close closes only this confirmation and returns to the form. Any
                    // other choice closes the current popup, then all popups, which abandons the
                    // report.
                    if (select == SelectType.Button1 || select == SelectType.Close)
                    {
                        CommonPopupUtil.Close(_parent);
                    }
                    else
                    {
                        // PopupController.Close runs as a coroutine, and CloseAllImmediately
                        // starts only once that coroutine completes.
                        Observable
                            .FromCoroutine(PopupController.Instance.Close)
                            .Subscribe(_ =>
                            {
                                PopupController.Instance.CloseAllImmediately();
                            });
                    }
                }
            );
        }

        /// <summary>
        /// 送信ボタン実行時。
        /// </summary>
        /// <param name="replyToggleGroup"></param>
        public void OnClickSendingButton(
            ToggleGroup replyToggleGroup,
            PickerScrollRect month, PickerScrollRect day, PickerScrollRect hour)
        {
            // Needs at least one active toggle, or First throws. The reply text comes from the
            // child Text named "FixedLabel" on the first active toggle.
            var replyContactsText = replyToggleGroup.ActiveToggles().First()
                .GetComponentsInChildren<Text>()
                .First(t => t.name == "FixedLabel").text;
            // The selected item's position among the picker's items is made 1-based for month and
            // day: the third item (index 2) becomes 3.
            var monthText = month.GetComponentsInChildren<PickerItem>().FindIndex(month.GetSelectedPickerItem()) + 1;
            var dayText = day.GetComponentsInChildren<PickerItem>().FindIndex(day.GetSelectedPickerItem()) + 1;
            // Hour stays zero-based, so the first item means hour 0, matching the
            // InitialPositionItemIndexHour set below.
            var hourText = hour.GetComponentsInChildren<PickerItem>().FindIndex(hour.GetSelectedPickerItem());
            var version = VersionUtil.Version;
            var bundleVersion = BundleVersion.GetBuildNumber();

            OpenNewMail.DefectReportContactMail(AccountID, replyContactsText, monthText, dayText, hourText, version, bundleVersion);
        }

        /// <summary>
        /// 今月の位置を取得して、表示する。
        /// </summary>
        private void SetThisDatePositionIndex()
        {
            // Local time is used. On March 5 at 14:xx, the pickers start at month index 2, day
            // index 4 and hour index 14.
            var now = DateTime.Now;

            // プレハブの番号に併せて、月と日は0から数える。
            InitialPositionItemIndexMonth = now.Month - 1;
            InitialPositionItemIndexDay = now.Day - 1;
            // Hour runs 0 to 23, so it is already a valid picker index and needs no offset.
            InitialPositionItemIndexHour = now.Hour;
        }
    }
}
