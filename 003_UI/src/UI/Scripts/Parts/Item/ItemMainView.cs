/*
 * Drives the item screen's view. It exposes the item, main currency and material list buttons as
 * click observables, binds the category plate, shows the chat button, and opens the main currency
 * popup on that button's clicks. The popup type is picked by platform, and the open runs in a
 * coroutine that logs any captured error. Start plays the clip loaded by BgmSoundLoader.LoadMyPage
 * as background music.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Parts.Common;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.Device;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Item
{
    /// <summary>
    /// アイテム画面View
    /// </summary>
    public class ItemMainView : MonoBehaviour
    {
        [Header("アイテムボタン")]
        [SerializeField] private Button _itemButton;
        
        [Header("宝星石")]
        [SerializeField] private Button _mainCurrencyButton;

        [Header("エーテル一覧ボタン")]
        [SerializeField] private Button _materialListButton;

        [Header("カテゴリプレート：アイテムのGameObjectをこのNodeに生成")]
        [SerializeField] private NodeFactory _categoryPlateViewNode;

        [Header("チャットボタンのGameObjectをこのNodeに生成")]
        [SerializeField] private NodeFactory _chatButtonNode;

        /// <summary>
        /// The item and material list click streams are only exposed here; nothing in this class
        /// subscribes to them.
        /// </summary>
        public IObservable<Unit> OnClickItemButton()
        {
            return _itemButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickMainCurrencyButton()
        {
            return _mainCurrencyButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickMaterialListButton()
        {
            return _materialListButton.OnClickAsObservable();
        }

        /// <summary>
        /// 紐づけ
        /// </summary>
        /// <param name="viewModel">アイテム画面ビューモデル</param>
        public void Bind(ItemMainViewModel viewModel)
        {
            // Bind expects both node factories to already hold an instance and the plate node to
            // carry a CategoryPlateView. Each call to Bind adds one more click subscription, so
            // binding twice opens the popup twice per click.
            var categoryPlateView = _categoryPlateViewNode.Instance.GetComponent<CategoryPlateView>();
            categoryPlateView.Bind(viewModel.CategoryPlate);
            
            _chatButtonNode.Instance.SetActive(true);
            
            OnClickMainCurrencyButton()
                .Subscribe(_ =>
                {
                    StartCoroutine(ShowMainCurrencySubPage());
                })
                .AddTo(this);
        
        }
        
        /// <summary>
        /// 宝星石画面の表示
        /// </summary>
        /// <returns></returns>
        private System.Collections.IEnumerator ShowMainCurrencySubPage()
        {
            System.Exception error = null;

            
            // The error callback captures any exception from the popup coroutine, so it is only
            // logged below rather than passed on.
            yield return OpenMainCurrencyPopup()
                .ToSafeEnumerator(ex =>
                {
                    error = ex;
                });
            
            if (error != null)
            {
                Debug.LogError(error.Message);
            }
        }
        
        private System.Collections.IEnumerator OpenMainCurrencyPopup()
        {
            // App Store builds open the iOS main currency transition; every other platform type
            // gets the non-iOS one.
            if (ConfigProvider.Platform.GetPlatformType() == PlatformType.AppStore)
            {
                return PopupController.Instance.OpenPopup<MainCurrencyiOSTransition>();
            }
        
            return PopupController.Instance.OpenPopup<MainCurrencyiOSExceptingTransition>();
        }

        /// <summary>
        /// カードを開く音を鳴らす
        /// </summary>
        public void PlayCardOpenJingle()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.ItemAnimeCardEmergence);
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        private void Start()
        {
            // BGMを切り替える
            BgmSoundLoader.LoadMyPage()
                .Subscribe(audioClip =>
                {
                    // A null clip leaves the current BGM playing; AddTo(this) drops the load
                    // subscription when this view is destroyed.
                    if (audioClip == null)
                    {
                        return;
                    }
                    Debug.Log(audioClip);
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(audioClip);
                })
                .AddTo(this);
        }
    }
}
