/*
 * Builds the shop main screen from a view model. Start plays background music on its own, while
 * Bind fills each child view created by a NodeFactory and starts asynchronous loads of the
 * background, the navi character prefab and a voice clip. All three loads are UniRx subscriptions
 * tied to this component's lifetime by AddTo. Bind chooses one random face ID, which sets both the
 * voice clip and the navi character's expression so the two match. The navi character is drawn
 * into render texture slot 0, which OnDestroy releases again.
 */
using System;
using System.Collections.Generic;
using AssetBundles;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.Shop;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Page
{
    public class ShopMainView : MonoBehaviour
    {
        /// <summary>
        /// Face ID to expression lookup. The keys must run 1 to Count without gaps, because Bind
        /// draws an ID from that range and indexes this map with it.
        /// </summary>
        private readonly Dictionary<int, int> _faceMap = new Dictionary<int, int>
        {
            {1, SMILE_FACE},
            {2, NORMAL_FACE},
            {3, SMILE_FACE},
            {4, SMILE_FACE},
            {5, NORMAL_FACE},
            {6, SMILE_FACE},
            {7, SMILE_FACE},
            {8, SMILE_FACE},
            {9, NORMAL_FACE},
            {10, SMILE_FACE}
        };

        /// <summary>
        /// Expression indices passed to ShopNaviCharaView.ChangeFace.
        /// </summary>
        private const int NORMAL_FACE = 0;
        private const int SMILE_FACE = 1;
        private const int SHY_FACE = 2;
        private const int TROUBLESOME_FACE = 3;

        private const string ASSET_BUNDLE_NAME = "outgame/voice/shop";
        /// <summary>
        /// D4 pads the face ID to four digits, so face ID 7 loads "Vo_Woman_Shop_Receptionist_0007"
        /// from the shop voice bundle.
        /// </summary>
        private const string VOICE_RESOURCE_NAME = "Vo_Woman_Shop_Receptionist_{0:D4}";

        /// <summary>
        /// Assigned only when the navi prefab load completes, so it is null until then.
        /// </summary>
        private ShopNaviCharaView _naviCharaView;

        [SerializeField, Header("背景画像")]
        private Image _backGroundImage;
        
        [SerializeField, Header("ナビキャラの親GameObject")]
        private GameObject _naviCharaParentGameObject;

        [SerializeField, Header("カテゴリープレート")]
        private NodeFactory _categoryPlateNode;

        [SerializeField, Header("所持ポイントヘッダー：課金通貨")]
        private NodeFactory _havePointHeaderCurrencyNode;

        [SerializeField, Header("所持ポイントヘッダー：サブ課金通貨")]
        private NodeFactory _havePointHeaderSubCurrencyNode;

        [SerializeField, Header("所持ポイントヘッダー：アリーナポイント")]
        private NodeFactory _havePointHeaderArenaNode;
        
        [SerializeField, Header("ショップバナー")]
        private NodeFactory _shopBannerNode;

        [SerializeField, Header("課金通貨を購入ボタン")]
        private NodeFactory _mainCurrencyPurchaseButtonNode;

        [SerializeField, Header("課金通貨ボタン")]
        private NodeFactory _mainCurrencyButtonNode;

        [SerializeField, Header("サブ課金通貨ボタン")]
        private NodeFactory _subCurrencyButtonNode;

        [SerializeField, Header("アリーナ戦貨ボタン")]
        private NodeFactory _arenaCoinButtonNode;

        [SerializeField, Header("ギルド戦貨ボタン")]
        private NodeFactory _guildCoinButtonNode;

        [SerializeField, Header("エーテルボタン")]
        private NodeFactory _etherButtonNode;

        [SerializeField, Header("イベントボタン")]
        private NodeFactory _eventButtonNode;

        [SerializeField, Header("チャットボタン")]
        private NodeFactory _chatButtonNode;

        [SerializeField, Header("フッター")]
        private NodeFactory _footerANode;

        [SerializeField, Header("ナビキャラのアニメーションを描画するRenderTexture")]
        private RawImage _naviCharacterRenderTexture;

        /// <summary>
        /// Music loading is independent of Bind and begins as soon as the component starts.
        /// </summary>
        void Start()
        {
            BgmSoundLoader.LoadMyPage().Subscribe(
                audioClip =>
                {
                    // A null clip is skipped and the music simply does not play.
                    if (audioClip == null)
                    {
                        return;
                    }

                    Debug.Log(audioClip);
                    SoundPlayer.Instance.PlayBgm(audioClip);
                }
            ).AddTo(this);
        }

        /// <summary>
        /// Binds every child view to its part of the view model and starts the asset loads. It also
        /// subscribes to banner updates, so it is meant to run once per view.
        /// </summary>
        public void Bind(IShopMainViewModel viewModel)
        {
            _footerANode.Instance.SetActive(true);

            _categoryPlateNode.Instance
                .GetComponent<CategoryPlateView>()
                .Bind(viewModel.CategoryPlate);
            
            // The integer overload of Random.Range excludes its maximum, so with 10 entries this
            // yields 1 to 10, which always matches a key in _faceMap.
            var faceID = UnityEngine.Random.Range(1, _faceMap.Count + 1);
            PlayVoice(faceID);
            LoadImages(faceID, viewModel);
            SetHavePointHeaderGroup(viewModel);
            _chatButtonNode.Instance.SetActive(true);

            _shopBannerNode.Instance
                .GetComponent<BannerSlideA>()
                .Bind(viewModel.BannerImage);

            _mainCurrencyPurchaseButtonNode.Instance
                .GetComponent<MainCurrencyPurchaseButtonView>()
                .Bind(viewModel.MainCurrencyPurchaseButton);

            _mainCurrencyButtonNode.Instance
                .GetComponent<MainCurrencyButtonView>()
                .Bind(viewModel.MainCurrencyButton);
            
            _subCurrencyButtonNode.Instance
                .GetComponent<SubCurrencyButtonView>()
                .Bind(viewModel.SubCurrencyButton);
            
            _arenaCoinButtonNode.Instance
                .GetComponent<ArenaCoinButtonView>()
                .Bind(viewModel.ArenaCoinButton);
            
            _etherButtonNode.Instance
                .GetComponent<EtherButtonView>()
                .Bind(viewModel.EtherButton);
            
            _eventButtonNode.Instance
                .GetComponent<EventButtonView>()
                .Bind(viewModel.EventButton);
            
            // Each emitted list replaces the banner set up above with a freshly bound
            // BannerSlideAViewModel.
            viewModel.UpdateBannerObservable
                .Subscribe(list =>
                {
                    UpdateBanner(new BannerSlideAViewModel(list));
                }).AddTo(this);
        }

        private void UpdateBanner(IBannerSlideAViewModel model)
        {
            // The current banner node is destroyed before Instance is read again and bound to the
            // new model.
            _shopBannerNode.Destroy();
			_shopBannerNode.Instance
				.GetComponent<BannerSlideA>()
				.Bind(model);
        }

        /// <summary>
        /// The background and navi character loads run in parallel, and neither waits for the
        /// other.
        /// </summary>
        private void LoadImages(int faceID, IShopMainViewModel viewModel)
        {
            // 背景画像をロード
            ShopPageBackGroundLoader.LoadShopPageBackGroundImage()
                .Subscribe(sprite =>
                {
                    // The image is revealed only once a sprite has arrived, so it never appears
                    // empty.
                    _backGroundImage.sprite = sprite;
                    _backGroundImage.gameObject.SetActive(true);
                })
                .AddTo(this);

            // 端末から取得したナビキャラ画像で表示を更新する
            NaviCharaLoader.LoadPrefab
                (
                    NaviCharaType.Shop,
                    viewModel.NaviCharaViewModel.NaviCharaImageID
                )
                .Subscribe(prefab =>
                    {
                        var naviCharaPrefab = Instantiate(prefab);
                        // Passing false keeps the prefab's local position, rotation and scale
                        // relative to the parent rather than its world pose.
                        naviCharaPrefab.transform.SetParent(_naviCharaParentGameObject.transform, false);
                        
                        _naviCharaView = naviCharaPrefab.GetComponent<ShopNaviCharaView>();
                        _naviCharaView.Bind(viewModel.NaviCharaViewModel);

                        // The expression is applied after the view model is bound, using the face
                        // ID drawn in Bind, so it matches the voice line that is playing.
                        _naviCharaView.ChangeFace(_faceMap[faceID]);

                        // IMGUIよりも手前に表示させる
                        _naviCharacterRenderTexture.texture = Utils.RenderTextureNode.RenderTextureNode.SetRenderTexture(_naviCharaParentGameObject.transform, 0);
                        // The image is shown only after slot 0's texture is assigned. OnDestroy
                        // releases the same slot.
                        _naviCharacterRenderTexture.gameObject.SetActive(true);
                    }
                )
                .AddTo(this);
        }

        /// <summary>
        /// Binds the three owned-amount headers: main currency, sub currency and arena coin.
        /// </summary>
        private void SetHavePointHeaderGroup(IShopMainViewModel viewModel)
        {
            _havePointHeaderCurrencyNode.Instance
                .GetComponent<HavePointHeaderMainCurrencyView>()
                .Bind(viewModel.HaveMainCurrency);
            
            _havePointHeaderSubCurrencyNode.Instance
                .GetComponent<HavePointHeaderSubCurrencyView>()
                .Bind(viewModel.HaveSubCurrency);
            
            _havePointHeaderArenaNode.Instance
                .GetComponent<HavePointHeaderArenaCoinView>()
                .Bind(viewModel.HaveArenaCoin);
        }

        private void PlayVoice(int faceID)
        {
            // Load errors go to Debug.LogException and no voice plays. Playback starts whenever
            // the clip is ready, independent of when the navi character appears.
            AssetBundleManager.OnLoadAsset<AudioClip>(ASSET_BUNDLE_NAME, string.Format(VOICE_RESOURCE_NAME, faceID))
                .Subscribe(voice =>
                    {
                        SoundPlayer.Instance.PlayVoice(voice);
                    },
                    Debug.LogException)
                .AddTo(this);
        }

        void OnDestroy()
        {
            // Releases slot 0 even if the navi prefab never finished loading.
            Utils.RenderTextureNode.RenderTextureNode.RemoveRenderTexture(0);
        }
    }
}
