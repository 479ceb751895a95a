/*
 * Drives the download screen: once a view model is bound, it checks free disk space, initializes
 * asset bundles, loads sounds, wires the buttons and asks the view model to start downloading.
 * Update then turns progress into a percentage on the gauge and the text. Progress comes either
 * from the falling count of in-progress bundle operations or, in slow mode, from elapsed seconds
 * against a fixed maximum. The view model handles the error, nothing-to-download and download
 * paths, while this view only displays progress and forwards clicks.
 */
using System;
using System.Collections;
using AssetBundles;
using Program.Scripts.Components.Auth;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Utils;
using SimpleDiskUtils;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Download;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions.Top;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Top
{
    public class DownloadView : MonoBehaviour
    {
        [SerializeField]
        [Header("空き容量の最低限")]
        private int _minimumRequiredSpace;
        [SerializeField]
        private Image _downloadProgressGauge;
        [SerializeField]
        private Text _downloadProgressText;
        [SerializeField]
        private Canvas _canvas;
        
        [SerializeField]
        private DownloadPageCharacterView _downloadPageCharacterView;
        
        [SerializeField]
        private GameObject _errorMessageController;
        
        [SerializeField]
        [Header("アプリ版で表示する固定テキスト")]
        private GameObject _appTextGroupNode;
        [SerializeField]
        [Header("WebGL版で表示する固定テキスト")]
        private GameObject _wegGlTextGroupNode;
        [SerializeField]
        [Header("左下ボタンButton")]
        private Button _optionButton;
        [SerializeField]
        [Header("左ボタン")]
        private Button _leftButton;
        [SerializeField]
        [Header("右ボタン")]
        private Button _rightButton;
        [SerializeField]
        [Header("左下ボタン押下時に再生するSEの種類")]
        private CommonSoundType _commonSoundType;
        private AudioClip _leftRightButtonSE;
        private AudioClip _leftDownButtonSE;
        
        private int _maxProgress;
        private bool _initialized;
        /// <summary>
        /// A ReactiveProperty lets Bind be called before or after Start: the subscription in Start
        /// gets the current value as well as later ones, and each new non-null value runs
        /// Initialize again.
        /// </summary>
        private readonly ReactiveProperty<IDownloadViewModel> _viewModel = new ReactiveProperty<IDownloadViewModel>();

        /// <summary>
        /// In slow mode the real operation count is ignored: _slowDownloadProgress adds up elapsed
        /// seconds and is compared with the fixed maximum that SlowDownload sets.
        /// </summary>
        private bool _slowDownload;
        private float _slowDownloadProgress;

        public void Bind(IDownloadViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }
        
        private void Initialize(IDownloadViewModel viewModel)
        {
            _downloadProgressGauge.fillAmount = 0F;
            _downloadProgressText.text = 0.ToString();
            // The canvas is enabled only after sounds load and buttons are wired, so on the
            // disk-space error or the no-manifest path it is never shown.
            _canvas.enabled = false;
            setFixedText();

            if (_minimumRequiredSpace > DiskUtils.CheckAvailableSpace(true))
            {
                //端末の空き容量が足りないのでエラーポップアップを表示
                viewModel.ErrorDownload();
                return;
            }
            
            StartCoroutine(InitializeDownload(viewModel));
        }

        private void Start()
        {
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }

        private IEnumerator InitializeDownload(IDownloadViewModel viewModel)
        {
            yield return AssetBundleManager.InitializeIfNeeded(DomainResolver.AssetBundleUrl);

            _downloadPageCharacterView.Bind(viewModel.DownloadPageCharacterViewModel);
            
            // Without a manifest after initialization there is nothing to download, so control
            // passes to the view model and _initialized stays false, which leaves Update idle.
            if (!AssetBundleManager.HasManifest)
            {
                viewModel.NoNeedToDownload();
                yield break;
            }
            
            // Each sound load logs and swallows its own error, so this wait does not abort the
            // coroutine; a failed SE just leaves its clip field unset.
            yield return LoadSoundResources().ToYieldInstruction();

            // 左下準備中ボタン
            _optionButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickOptionButton();
                    PlaySE(_leftDownButtonSE);
                })
                .AddTo(this);

            // 左ボタン
            _leftButton.OnClickAsObservable()
                .Subscribe(_ => PlaySE(_leftRightButtonSE)).AddTo(this);
            // 右ボタン
            _rightButton.OnClickAsObservable()
                .Subscribe(_ => PlaySE(_leftRightButtonSE)).AddTo(this);

            _canvas.enabled = true;
            
            // The maximum is read right after the download starts, so it is the number of
            // operations running at that moment; in slow mode the 40 set by SlowDownload is kept
            // instead.
            _viewModel.Value.DownloadAssetBundle();
          
            if (!_slowDownload)
            {
                _maxProgress = _viewModel.Value.DownloadAssetBundleProgressCount();
            }

            // The option button is hidden first and shown only once the auth state becomes
            // Authenticated; if that state never comes, it stays hidden.
            _optionButton.gameObject.SetActive(false);
            var authComponent = AuthComponentFactory.GetInstance();
            authComponent.State
                .Where(state => state == AuthState.Authenticated)
                .Subscribe(_ => { _optionButton.gameObject.SetActive(true); })
                .AddTo(this);
            _initialized = true;
        }

        private void Update()
        {
            if (!_initialized)
            {
                return;
            }
            
            int progress;
            if (_slowDownload)
            {
                _slowDownloadProgress += Time.deltaTime;
                progress = ((int)_slowDownloadProgress);
            }
            else
            {
                progress = _maxProgress - _viewModel.Value.DownloadAssetBundleProgressCount();
            }

            // Example: with _maxProgress 10 and 4 operations still running, progress is 6, which
            // gives 60, the text "60" and a fill of 0.6; in slow mode after 12.7 seconds, progress
            // is 12 of 40, which gives 30.
            var percentage = (float)progress / (float)_maxProgress * 100;
            

            // A negative ratio, as when more operations are running than at the start, leaves the
            // previous display unchanged.
            if (percentage >= 0)
            {
                _downloadProgressText.text = Math.Truncate(percentage).ToString();
                _downloadProgressGauge.fillAmount = percentage / 100;
            }
            if (progress < _maxProgress)
            {
                return;
            }
            
            // Once progress reaches the maximum, updates stop and the display keeps its last
            // value; this view does nothing more on completion.
            _initialized = false;
        }
        
        /// <summary>
        /// ローディングのプログレスの動きをゆっくりにしたい場合に使う
        /// </summary>
        /// <param name="slowDownload"></param>
        public void SlowDownload(bool slowDownload)
        {
            _slowDownload = slowDownload;
            // Progress is counted in whole seconds against a maximum of 40, so the gauge fills
            // after about 40 seconds.
            _slowDownloadProgress = 0;
            // スキップする必要はないから40くらいにしとく
            _maxProgress = 40;
        }

        private void PlaySE(AudioClip audioClip)
        {
            SoundPlayer.Instance.SoundManager.PlaySe(audioClip, "common", Utage.SoundPlayMode.Replay);
        }

        private IObservable<Unit> LoadSoundResources()
        {
            // The four loads run together. The loading BGM starts playing as soon as it arrives,
            // and the title BGM is only stored on SoundPlayer for later.
            var bgmLoading = BgmSoundLoader.LoadLoding()
                .Do(bgm => SoundPlayer.Instance.PlayBgm(bgm))
                .DoOnError(_ => Debug.Log("ローディング画面用BGMの読み込みに失敗しました。".red()))
                .Select(x => x.AudioClip)
                .CatchIgnore((Exception _) => { });

            var bgm001 = BgmSoundLoader.LoadTitle()
                .Do(cache => SoundPlayer.Instance.TitleBgmChache = cache)
                .DoOnError(_ => Debug.Log("タイトルBGMの読み込みに失敗しました。".red()))
                .Select(x => x.AudioClip)
                .CatchIgnore((Exception _) => { });

            // The left and right buttons always use CommonSE1, while the option button's SE comes
            // from the serialized _commonSoundType.
            var se001 = CommonSESoundLoader.LoadCommonSE(SoundPlayer.Instance.CommonSoundList.GetAssetBundleName(CommonSoundType.CommonSE1)).Do(se => _leftRightButtonSE = se)
                .DoOnError(_ => Debug.Log("Se_Ui_Common_0001の読み込みに失敗しました。".red()))
                .CatchIgnore((Exception _) => { });

            var se002 = CommonSESoundLoader.LoadCommonSE(SoundPlayer.Instance.CommonSoundList.GetAssetBundleName(_commonSoundType)).Do(se => _leftDownButtonSE = se)
                .DoOnError(_ => Debug.Log(Enum.GetName(typeof(CommonSoundType), _commonSoundType) + "の読み込みに失敗しました。".red()))
                .CatchIgnore((Exception _) => { });
            
            return Observable.WhenAll(bgmLoading, bgm001, se001, se002).AsUnitObservable();
        }

        private void setFixedText()
        {
            // Web and Editor show the WebGL text group, the three app platforms show the app
            // group, and any other platform shows neither; the other group is not deactivated
            // here, so it keeps its scene state.
            switch(ConfigProvider.Platform.GetPlatformType())
            {
                case PlatformType.TORVATRAWeb:
                case PlatformType.Editor:
                    _wegGlTextGroupNode.SetActive(true);
                    break;
                case PlatformType.TORVATRANative:
                case PlatformType.GooglePlay:
                case PlatformType.AppStore:
                    _appTextGroupNode.SetActive(true);
                    break;
                default :
                    break;
            }
        }
    }
}
