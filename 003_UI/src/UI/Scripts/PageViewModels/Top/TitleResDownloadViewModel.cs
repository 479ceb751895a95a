/*
 * Download view model for the title resources. It starts the split asset bundle download followed
 * by the movie data, and on completion stops the BGM, closes the popup and opens the title page. A
 * failure, including too little disk space reported by the view, shows a fatal popup and then
 * quits the app. When there is nothing to download, it goes straight to the title without stopping
 * the BGM.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Download;
using UI.Scripts.PageTransitions;
using UnityEngine;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;

namespace UI.Scripts.PageViewModels.Top
{
    public class TitleResDownloadViewModel : IDownloadViewModel
    {
        /// <summary>
        /// タイトルの端末ローカルへのリソースDLが失敗した際の致命的なエラーポップアップID
        /// </summary>
        private const int TITLE_RES_DOWNLOAD_ERROR_POPUP_ID = 316;

        /// <summary>
        /// The download subscription is tied to this object through AddTo, so it is disposed when
        /// the object is destroyed.
        /// </summary>
        private readonly GameObject _ownerGameObject;

        private readonly DownloadPageCharacterViewModel _downloadPageCharacterViewModel;
        
        public TitleResDownloadViewModel(GameObject ownerGameObject, DownloadPageCharacterViewModel downloadPageCharacterViewModel)
        {
            _ownerGameObject = ownerGameObject;
            _downloadPageCharacterViewModel = downloadPageCharacterViewModel;
        }

        public DownloadPageCharacterViewModel DownloadPageCharacterViewModel => _downloadPageCharacterViewModel;

        /// <summary>
        /// 準備中ボタンクリック
        /// </summary>
        public void OnClickOptionButton()
        {
            var transition = PopupController.Instance.GetTransition<InformationTransition>();
            TransitionController.Instance.Transition(transition);
        }

        public void ErrorDownload()
        {
            Observable
                .ReturnUnit()
                .OpenAndCloseCommonPopup(TITLE_RES_DOWNLOAD_ERROR_POPUP_ID, t =>
                {
                    // First keeps only the popup's first result, so Quit runs once; an error,
                    // including the sequence ending without a result, is logged instead.
                    t.SoundSettings.SetSelectButtonSound(Parts.CommonPopup.SelectType.Button1, CommonSoundType.CommonSE3);
                })
                .First()
                .Subscribe(_ => {
                    Application.Quit();
                }, Debug.LogException);

        }

        public void CompletedDownload()
        {
            SoundPlayer.Instance.StopBgm();

            PopupController.Instance.CloseStartAsCoroutine();

            PageRouter.Instance.TransitionToTitlePage();
        }

        public void NoNeedToDownload()
        {
            PageRouter.Instance.TransitionToTitlePage();
        }

        public void DownloadAssetBundle()
        {
            // Movie data starts only after the split bundle download finishes; an error shows the
            // fatal error popup, otherwise the completion handler runs and the title opens.
            Observable.Concat(
                    AssetBundleSplitDownloader.DownloadBegin(),
                    AssetBundleCriMovieDataDownLoader.DownloadAssetBundle())
                .Subscribe(_ => { }, ex =>
                {
                    Debug.LogException(ex);
                    ErrorDownload();
                }, CompletedDownload)
                .AddTo(_ownerGameObject);
        }

        public int DownloadAssetBundleProgressCount()
        {
            // DownloadView reads this count once right after the download starts and then every
            // frame, turning the drop in the count into progress.
            return AssetBundles.AssetBundleManager.m_InProgressOperations.Count;
        }

        public float WriteMovieFileRate()
        {
            return AssetBundleCriMovieDataDownLoader.WritedRate();
        }
    }
}
