/*
 * Controls the bulk asset bundle download page. It starts the download of all bundles, keeps the
 * latest progress count for polling, and shows the completed or error popup when the stream ends.
 * Completion and cancel lead to the my page, while an error quits the application. The cancel,
 * completed and download subscriptions are tied to the owner GameObject, so they end when it is
 * destroyed.
 */
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Interfaces.Download;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.BulkDownload
{
    public class BulkDownloadViewModel : IDownloadViewModel
    {
        public BulkDownloadViewModel(GameObject ownerGameObject, DownloadPageCharacterViewModel downloadPageCharacterViewModel)
        {
            _ownerGameObject = ownerGameObject;
            _downloadPageCharacterViewModel = downloadPageCharacterViewModel;
        }

        public DownloadPageCharacterViewModel DownloadPageCharacterViewModel
        {
            get
            {
                return _downloadPageCharacterViewModel;
            }
        }

        public void OnClickOptionButton()
        {
            PopupController
                .Instance
                .ObservableCommonPopupSelectButton(BULK_DOWNLOAD_CANCEL_POPUP_ID)
                .Subscribe(selectType =>
                {
                    // The cancel popup is closed on any choice; only Button1 also closes all
                    // popups and leaves for the my page.
                    PopupController.Instance.CloseStartAsCoroutine();
                    if (selectType == SelectType.Button1)
                    {
                        PopupController.Instance.CloseAllStartAsCoroutine();
                        SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<MypageTransition>();
                    }
                }).AddTo(_ownerGameObject);
        }

        public void ErrorDownload()
        {
            // The error popup opens at once from a single unit, and when it closes the first
            // emission quits the application.
            Observable
                .ReturnUnit()
                .OpenAndCloseCommonPopup(
                BULK_DOWNLOAD_ERROR_POPUP_ID,
                transition =>
                {
                    transition.SoundSettings.SetSelectButtonSound(SelectType.Button1, Settings.Sound.CommonSoundType.CommonSE3);
                })
                .First()
                .Subscribe(_ =>
                {
                    Application.Quit();
                }, Debug.LogException);
        }

        public void CompletedDownload()
        {
            // The button sound is set on the popup transition before it is shown.
            var popup = PopupController.Instance.GetCommonPopupTransition(BULK_DOWNLOAD_COMPLETED_POPUP_ID);
            popup.SoundSettings.SetSelectButtonSound(SelectType.Button3, Settings.Sound.CommonSoundType.CommonSE3);
            // Closes the popup currently on top before the completed popup is awaited.
            PopupController.Instance.CloseStartAsCoroutine();
            PopupController
                .Instance
                .ObservableCommonPopupSelectButton(BULK_DOWNLOAD_COMPLETED_POPUP_ID)
                .Subscribe(selectType =>
                {
                    // Any button leads to the my page.
                    PopupController.Instance.CloseAllStartAsCoroutine();
                    SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<MypageTransition>();
                }).AddTo(_ownerGameObject);
        }

        public void NoNeedToDownload()
        {
            SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<MypageTransition>();
        }

        public void DownloadAssetBundle()
        {
            AssetBundleSplitDownloader
                .DownloadAll(_ownerGameObject)
                .Subscribe(count =>
                {
                    // Each progress value overwrites the last.
                    _progressCount = count;
                }, ex =>
                {
                    Debug.LogException(ex);
                    ErrorDownload();
                }, () =>
                {
                    // Reset on completion so a later poll reads 0; on error the last count is
                    // kept.
                    _progressCount = 0;
                    CompletedDownload();
                } ).AddTo(_ownerGameObject);
        }

        /// <summary>
        /// Polled rather than pushed; it returns the last value stored by DownloadAssetBundle.
        /// </summary>
        public int DownloadAssetBundleProgressCount()
        {
            return _progressCount;
        }

        /// <summary>
        /// Ids of the common popups used for cancel, completed and error.
        /// </summary>
        private const int BULK_DOWNLOAD_CANCEL_POPUP_ID = 317;
        private const int BULK_DOWNLOAD_COMPLETED_POPUP_ID = 313;
        private const int BULK_DOWNLOAD_ERROR_POPUP_ID = 318;

        private GameObject _ownerGameObject;
        private DownloadPageCharacterViewModel _downloadPageCharacterViewModel;
        private int _progressCount;
    }
}
