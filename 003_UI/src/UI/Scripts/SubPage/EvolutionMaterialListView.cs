/*
 * Shows a popup listing evolution materials in four tiers: low, medium, high and limit-break
 * items. Bind stores the view model and, for each tier, instantiates one small item node under
 * each slot in the matching serialized list. Each node is filled from the view model's list at the
 * same index and made clickable. Clicking a node plays a sound and opens a common item-detail
 * popup whose body shows the item's detail text and whose extra prefab is bound to a large item
 * view; that popup's select button closes it. The close button closes this popup through
 * PopupController.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Observable = UniRx.Observable;

namespace UI.Scripts.SubPage
{
    public class EvolutionMaterialListView : Parts.Popup
    {
        /// <summary>
        /// Identifies the item-detail common popup to PopupController, both when fetching its
        /// transition and when observing its select button.
        /// </summary>
        private const int ITEM_DETAIL_POPUP_ID = 71;
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField] private Animator _evolutionMaterialListAnimator;
        [SerializeField] private Button _closeButton;
        [SerializeField] private Button _materialPageChangeButton;

        [SerializeField] private List<GameObject> _lowRankMaterialList;

        [SerializeField] private List<GameObject> _mediumRankMaterialList;

        [SerializeField] private List<GameObject> _highRankMaterialList;

        [SerializeField] private List<GameObject> _limitOverItemList;

        [SerializeField] private ItemListNodeSmallView _item;

        /// <summary>
        /// Assigned at the start of Bind, before the Create methods that read it.
        /// </summary>
        private EvolutionMaterialViewModel _viewModel;

        public void Bind(EvolutionMaterialViewModel viewModel)
        {
            _viewModel = viewModel;

            CreateLowRankMaterialList();
            CreateMediumRankMaterialList();
            CreateHighRankMaterialList();
            CreateLimitOverItemMaterialList();

            _closeButton.OnClickAsObservable()
                .Subscribe(
                    _ => { Observable.FromCoroutine(PopupController.Instance.Close).Subscribe().AddTo(this); })
                .AddTo(this);
        }

        private void CreateLowRankMaterialList()
        {
            // The slot count drives the loop, so LowerItems must hold at least as many entries as
            // there are slots. For example, 4 slots read LowerItems[0] through [3], and any
            // further items are not shown. The other tiers follow the same rule with their own
            // lists.
            for (var i = 0; i < _lowRankMaterialList.Count; i++)
            {
                var itemListNodeSmall = Instantiate(_item, _lowRankMaterialList[i].transform, false);
                itemListNodeSmall.SettingParameters(_viewModel.LowerItems[i]);
                SetupItemChooseBehavior(itemListNodeSmall, _viewModel.LowerItems[i]);
            }
        }

        private void CreateMediumRankMaterialList()
        {
            for (var i = 0; i < _mediumRankMaterialList.Count; i++)
            {
                var itemListNodeSmall = Instantiate(_item, _mediumRankMaterialList[i].transform, false);
                itemListNodeSmall.SettingParameters(_viewModel.MediumItems[i]);
                SetupItemChooseBehavior(itemListNodeSmall, _viewModel.MediumItems[i]);
            }
        }

        private void CreateHighRankMaterialList()
        {
            for (var i = 0; i < _highRankMaterialList.Count; i++)
            {
                var itemListNodeSmall = Instantiate(_item, _highRankMaterialList[i].transform, false);
                itemListNodeSmall.SettingParameters(_viewModel.HighItems[i]);
                SetupItemChooseBehavior(itemListNodeSmall, _viewModel.HighItems[i]);
            }
        }

        private void CreateLimitOverItemMaterialList()
        {
            for (var i = 0; i < _limitOverItemList.Count; i++)
            {
                var itemListNodeSmall = Instantiate(_item, _limitOverItemList[i].transform, false);
                itemListNodeSmall.SettingParameters(_viewModel.LimitBreakItems[i]);
                SetupItemChooseBehavior(itemListNodeSmall, _viewModel.LimitBreakItems[i]);
            }
        }

        private void SetupItemChooseBehavior(ItemListNodeSmallView itemNode,
            ItemListNodeSmallViewModel itemNodeViewModel)
        {
            itemNode
                .OnClickItemListSmail()
                .Subscribe(
                    _ =>
                    {
                        // A new ItemNodeViewModel is built from the clicked node's item on each
                        // click and handed to OpenPopup as the large-view model that the detail
                        // popup binds.
                        var itemNodeViewModelAsset =
                            new ItemNodeViewModel(itemNodeViewModel.Item, false);
                        OpenPopup(itemNodeViewModelAsset);
                    });
        }

        public override IEnumerator Open()
        {
            // Open only plays the animation; unlike Close, it does not change the GameObject's
            // active state.
            yield return _evolutionMaterialListAnimator.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _evolutionMaterialListAnimator.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        private void SetPopupParameters(CommonPopupTransition transition, IItemListNodeLargeViewModel itemListNodeLargeViewModel)
        {
            transition.Config.BodyText = itemListNodeLargeViewModel.Detail;
            // Stored on the config as a callback that receives the popup's extra prefab object,
            // looks up its ItemListNodeLargeView and binds the captured model to it.
            transition.Config.BindForOtherPrefab = obj => 
                obj
                    .GetComponent<ItemListNodeLargeView>()
                    .Bind(itemListNodeLargeViewModel, true);
        }
        
        /// <summary>
        /// 各ポップアップに値や工程をセットしてポップアップを生成する
        /// </summary>
        /// <param name="itemListNodeLargeViewModel">アイテムの詳細情報を保持している</param>
        private void OpenPopup(IItemListNodeLargeViewModel itemListNodeLargeViewModel)
        {
            SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            
            // The transition's config is filled in before subscribing to the popup's select
            // button, which then closes the top popup through ClosePopup.
            var transition = PopupController.Instance.GetCommonPopupTransition(ITEM_DETAIL_POPUP_ID);
            SetPopupParameters(transition, itemListNodeLargeViewModel);
                                
            PopupController.Instance.ObservableCommonPopupSelectButton(ITEM_DETAIL_POPUP_ID)
                .Subscribe(_ => { ClosePopup(); })
                .AddTo(this);
        }

        private void ClosePopup()
        {
            // Started directly with StartCoroutine, so unlike the close button's path it is not
            // held by a disposable subscription.
            StartCoroutine(PopupController.Instance.Close());
        }
    }
}
