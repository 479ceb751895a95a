/*
 * Holds the current link code, password, issue time and expiry as reactive properties for the
 * view. These are filled from a DataLink at construction and again each time a new code is issued.
 * The copy buttons put the ID or password on the clipboard, using a different route per platform.
 * Issuing a code when one already exists first asks for confirmation through a common popup.
 */
using System;
using Program.Scripts.Components.DataLink;
using Program.Scripts.Domains.DataLink;
using UI.Scripts.Interfaces.Other;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UniClipboard;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// データ連携モーダルの、データ連携ビューモデル。
    /// データ連携モーダルの中のデータを、保持します。
    /// </summary>
    public class DataLinkageViewModel : IDataLinkageViewModel
    {
        private const int CONFIRM_UPDATE_ISSUE_POPUP_ID = 271;

        private readonly ReactiveProperty<string> _linkageID = new ReactiveProperty<string>();
        public IReadOnlyReactiveProperty<string> LinkageID => _linkageID;

        private readonly ReactiveProperty<string> _linkagePassword = new ReactiveProperty<string>();
        public IReadOnlyReactiveProperty<string> LinkagePassword => _linkagePassword;

        private readonly ReactiveProperty<DateTime> _issueTime = new ReactiveProperty<DateTime>();
        public IReadOnlyReactiveProperty<DateTime> IssueTime => _issueTime;

        private readonly ReactiveProperty<DateTime> _timeLimit = new ReactiveProperty<DateTime>();
        public IReadOnlyReactiveProperty<DateTime> TimeLimit => _timeLimit;

        /// <summary>
        /// Read again from the config on every SetData call, not only at construction.
        /// </summary>
        private PlatformType _platformType;
        public PlatformType PlatformType => _platformType;


        /// <summary>
        /// A null dataLink is accepted and gives empty values.
        /// </summary>
        public DataLinkageViewModel(DataLink dataLink)
        {
            SetData(dataLink);
        }

        // IDと、パスワードのコピーボタン実行時。
        public void OnClickIdCopyButton()
        {
            CopyClickboard(_linkageID);
        }

        public void OnClickPasswordCopyButton()
        {
            CopyClickboard(_linkagePassword);
        }

        private void CopyClickboard(IReadOnlyReactiveProperty<string> stringData)
        {
            // The first two platform cases copy through GUIUtility.systemCopyBuffer, and the next
            // three through UniClipboard. Any other PlatformType value copies nothing.
            switch (_platformType)
            {
                case PlatformType.TORVATRAWeb:
                case PlatformType.Editor:
                    GUIUtility.systemCopyBuffer = stringData.Value;
                    break;
                case PlatformType.TORVATRANative:
                case PlatformType.GooglePlay:
                case PlatformType.AppStore:
                    Clipboard.Text = stringData.Value;
                    break;
            }
        }

        // コード発行ボタン実行時。
        public void OnClickCodeIssuanceButton()
        {
            // データが存在しない場合そのまま発行。
            // 存在したら更新時に警告。
            if (_linkageID.Value.IsNullOrEmpty())
            {
                IssueLinkageID();
            }
            else
            {
                // Button1 issues a new code, and every choice then closes the popup.
                PopupController
                    .Instance
                    .ObservableCommonPopupSelectButton(CONFIRM_UPDATE_ISSUE_POPUP_ID)
                    .Subscribe(selectType =>
                    {
                        if (selectType == SelectType.Button1)
                        {
                            IssueLinkageID();
                        }

                        // The close runs right after the issue request starts; it does not wait
                        // for the new code.
                        PopupController.Instance.CloseStartAsCoroutine();
                    });
            }
        }

        private void IssueLinkageID()
        {
            // On success, SetData replaces all four values. On error the failure is only logged,
            // and the old code stays shown.
            DataLinkComponent
                .GetInstance()
                .CreateDataLink()
                .Subscribe(
                    SetData,
                    ex => { Debug.LogError("コード発行失敗" + ex); }
                );
        }

        // データの更変
        private void SetData(DataLink dataLink)
        {
            _platformType = ConfigProvider.Platform.GetPlatformType();

            // A null link resets the strings to empty and the times to default(DateTime). The next
            // issue then skips the confirmation popup, because the ID is empty.
            if (dataLink == null)
            {
                _linkageID.Value = string.Empty;
                _linkagePassword.Value = string.Empty;
                _issueTime.Value = default;
                _timeLimit.Value = default;
                return;
            }

            _linkageID.Value = dataLink.LinkageID;
            _linkagePassword.Value = dataLink.LinkagePassword;
            _issueTime.Value = dataLink.IssueTime;
            _timeLimit.Value = dataLink.TimeLimit;
        }
    }
}
