/*
 * Drives the gacha main screen from a view model passed to Bind. Start waits for a non-null view
 * model, then Initialize binds the header, footer, category plate and banner scroll view. Each
 * index the scroll view reports goes to UpdateGachaMain, which stores the selected gacha in
 * _currentGachaIndex, rebinds the pickup panels, picks the emission-rate view model and rebinds
 * the gacha visual. The view model's PickupSlideStatus stream then chooses a character or
 * equipment entry within that gacha's pickup list, fading out the other panel first, and OnDestroy
 * asks the view model to clean up.
 */
using System.Linq;
using Program.Scripts.Domains.GachaCategory;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.Gacha;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page
{
    public class GachaMainView : MonoBehaviour
    {
        private const int BGM_ID = 1;
        /// <summary>
        /// Assigning a non-null value runs Initialize through Start's subscription, and the
        /// pickup-slide handler reads the current value from here rather than the parameter it
        /// captured.
        /// </summary>
        private readonly ReactiveProperty<IGachaMainViewModel> _viewModel = new ReactiveProperty<IGachaMainViewModel>();

        private const string GACHA_MAIN_OUT = "GachaMain_GachaOut";
        [SerializeField]
        [Header("アニメーション")] 
        private Animator _animator;

        [SerializeField]
        [Header("カテゴリープレート")]
        private NodeFactory _categoryPlateNode;

        [SerializeField]
        [Header("所持ポイントヘッダー：課金通貨")]
        private NodeFactory _havePointHeaderMainCurrencyNode;

        [SerializeField]
        [Header("所持ポイントヘッダー：ゴールド")]
        private NodeFactory _havePointHeaderGoldNode;

        [SerializeField]
        [Header("チャットボタン")]
        private NodeFactory _chatButtonNode;

        [SerializeField]
        [Header("フッターA")]
        private NodeFactory _footerANode;

        [SerializeField]
        [Header("ピックアップ情報：キャラ")]
        private NodeFactory _pickupInfoCharaNode;

        [SerializeField]
        [Header("ピックアップ情報：装備")]
        private NodeFactory _pickupInfoEquipNode;

        [SerializeField]
        [Header("ガチャビジュアル")]
        private NodeFactory _gachaVisualNode;

        [SerializeField]
        [Header("スクロールビュー")]
        private NodeFactory _scrollViewNode;

        [SerializeField]
        [Header("提供割合ボタン")]
        private Button _emissionRateButton;

        /// <summary>
        /// Set only by SetPickupInfoPartsNode after its range checks and used to index PickUpInfo;
        /// it starts at 0, so Initialize binds the first gacha's pickup info before the scroll view
        /// reports an index.
        /// </summary>
        private int _currentGachaIndex;
        /// <summary>
        /// Set by SetShowButton for the selected gacha and handed to the view model on click; it
        /// stays null until a valid index arrives.
        /// </summary>
        private IEmissionRateViewModel _emissionRateViewModel;

        public void Bind(IGachaMainViewModel viewModel)
        {
            // A ReactiveProperty replays its current value to new subscribers, so Initialize runs
            // whether Bind is called before or after Start.
            _viewModel.Value = viewModel;
        }

        private void Initialize(IGachaMainViewModel viewModel)
        {
            _categoryPlateNode.Instance.GetComponent<CategoryPlateView>().Bind(viewModel.CategoryPlateViewModel);
            _footerANode.Instance.SetActive(true);

            _havePointHeaderMainCurrencyNode.Instance.GetComponent<HavePointHeaderMainCurrencyView>()
                .Bind(viewModel.HavePointHeaderMainCurrency);

            _havePointHeaderGoldNode.Instance.GetComponent<HavePointHeaderGoldView>()
                .Bind(viewModel.HavePointHeaderGold);

            _chatButtonNode.Instance.SetActive(true);

            var scrollView = _scrollViewNode.Instance.GetComponent<GachaBannerScrollView>();
            scrollView.Bind(viewModel.GachaBannerScrollViewModel, 4);

            // viewmodelを渡して初期化
            scrollView.CurrentIndex
                .Subscribe(num => { UpdateGachaMain(viewModel, num); })
                .AddTo(this);

            _emissionRateButton.OnClickAsObservable().Subscribe(_ =>
            {
                // Sends whichever emission-rate view model SetShowButton stored most recently.
                viewModel.OnClickEmissionRateButton(_emissionRateViewModel);
            }).AddTo(this);

            var characterPickupView =
                _pickupInfoCharaNode.Instance.GetComponent<GachaPickupCharacterInformationView>();
            var equipmentPickupView =
                _pickupInfoEquipNode.Instance.GetComponent<GachaPickupEquipmentInfomationView>();
            // _currentGachaIndex may still be 0 here, so the first gacha's pickup info is shown
            // until an index is reported.
            var gachaPickupInformation = viewModel.PickUpInfo[_currentGachaIndex];
            characterPickupView.Bind(gachaPickupInformation.PickUpCharacterInfo);
            equipmentPickupView.Bind(gachaPickupInformation.PickUpEquipmentInfo);

            viewModel.PickupSlideStatus.Subscribe(slideStatus =>
            {
                var pickupIndex = slideStatus.CurrentIndex;
                var isSlideNext = slideStatus.IsSlideNext;

                var viewModelValue = _viewModel.Value;
                var currentGachaPickUpInformation = viewModelValue.PickUpInfo[_currentGachaIndex];
                var currentCharaInfoViewModel = currentGachaPickUpInformation.PickUpCharacterInfo;
                var currentEquipInfoViewModel = currentGachaPickUpInformation.PickUpEquipmentInfo;
                var totalCount = currentGachaPickUpInformation.TotalCount;
                var charaCount = currentGachaPickUpInformation.CharacterCount;

                // With no pickups there is nothing to select, and returning here also avoids the
                // modulo by zero below.
                if (totalCount == 0)
                {
                    return;
                }

                // Wraps any index, negative ones included, into 0..totalCount-1. For example, with
                // totalCount 5, an index of -1 gives (-1 % 5 + 5) % 5 = 4 and an index of 7 gives
                // 2; results below charaCount are characters.
                var normalizedIndex = ((pickupIndex % totalCount) + totalCount) % totalCount;
                if (normalizedIndex < charaCount)
                {
                    // Selection and the panel swap wait until the equipment panel has finished any
                    // fade-out.
                    equipmentPickupView.FadeOutIfNeed(isSlideNext).Subscribe(_ =>
                    {
                        currentCharaInfoViewModel.SelectAtIndex((uint)normalizedIndex, isSlideNext);
                        _pickupInfoCharaNode.gameObject.SetActive(true);
                        _pickupInfoEquipNode.gameObject.SetActive(false);
                    }).AddTo(this);
                    return;
                }

                characterPickupView.FadeOutIfNeed(isSlideNext).Subscribe(_ =>
                {
                    // Equipment entries follow the characters. With charaCount 3, a
                    // normalizedIndex of 4 selects equipment entry 1.
                    currentEquipInfoViewModel.SelectAtIndex((uint)(normalizedIndex - charaCount),
                        isSlideNext);
                    _pickupInfoCharaNode.gameObject.SetActive(false);
                    _pickupInfoEquipNode.gameObject.SetActive(true);
                }).AddTo(this);
            }).AddTo(this);
        }

        /// <summary>
        /// Rebinds the pickup panels first, because that step sets _currentGachaIndex; then it
        /// updates the emission-rate button and the visual, skipping the visual for an index
        /// outside GachaVisual.
        /// </summary>
        private void UpdateGachaMain(IGachaMainViewModel viewModel, int num)
        {
            // 各ガチャのピックアップ情報の更新
            SetPickupInfoPartsNode(viewModel, num);

            // 提供割合ボタン表示非表示切り替え
            SetShowButton(viewModel, num);

            // ガチャビジュアルの更新
            if (num >= 0 && num < viewModel.GachaVisual.Count)
            {
                var resourceId = viewModel.GetCurrentBannerImageResourceID(num);
                _gachaVisualNode.Instance.GetComponent<GachaVisualView>()
                    .Bind(viewModel.GachaVisual[num], resourceId);
            }
        }

        private void SetShowButton(IGachaMainViewModel viewModel, int num)
        {
            // 範囲外アクセスを防ぐ
            if (num < 0 || num >= viewModel.GachaVisual.Count)
            {
                return;
            }

            var gachaVisualViewModel = viewModel.GachaVisual[num];

            _emissionRateViewModel = viewModel.EmissionRateViewModels[num];
            _emissionRateButton.gameObject.SetActive(gachaVisualViewModel.ShowEmissionRateButton);
        }

        /// <summary>
        /// ピックアップキャラ、装備ノードの表示状態の切り替え
        /// </summary>
        private void SetPickupInfoPartsNode(IGachaMainViewModel viewModel, int gachaIndex)
        {
            // An out-of-range index or a gacha with no goods types changes nothing, and
            // _currentGachaIndex keeps its old value.
            if (gachaIndex < 0
                || gachaIndex >= viewModel.GachaType.Count
                || viewModel.GachaType[gachaIndex] == null
                || viewModel.GachaType[gachaIndex].Length == 0)
            {
                return;
            }

            _currentGachaIndex = gachaIndex;
            // Only the first goods type picks the panel, and a type that is neither Character nor
            // Equipment hides both panels.
            var goodsType = viewModel.GachaType[gachaIndex][0];

            _pickupInfoCharaNode.gameObject.SetActive(goodsType == UIEnum.GoodsType.Character);
            _pickupInfoEquipNode.gameObject.SetActive(goodsType == UIEnum.GoodsType.Equipment);
            var gachaPickupInformation = viewModel.PickUpInfo[_currentGachaIndex];
            var equipmentPickupView =
                _pickupInfoEquipNode.Instance.GetComponent<GachaPickupEquipmentInfomationView>();
            equipmentPickupView.Bind(gachaPickupInformation.PickUpEquipmentInfo);
            var characterPickupView =
                _pickupInfoCharaNode.Instance.GetComponent<GachaPickupCharacterInformationView>();
            characterPickupView.Bind(gachaPickupInformation.PickUpCharacterInfo);
            // Resets after rebinding so that slide indices start over for the newly selected
            // gacha.
            viewModel.ResetPickUpIndex();
        }

        private void Start()
        {
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(BGM_ID, this);
        }

        private void OnDestroy()
        {
            // Returns when Bind was never called with a view model, because there is then nothing
            // to clean up.
            if (_viewModel == null || _viewModel.Value == null)
            {
                return;
            }

            _viewModel.Value.CleanUp();
        }
    }
}
