/*
 * Shows the main paid-currency shop popup with two slide lists, one for bargain products and one
 * for items, plus the owned currency amount and a row of tab toggles. As in the purchase popup,
 * Bind stores the model in a ReactiveProperty and Start runs Initialize for each non-null model.
 * Initialize loads the currency icon, mirrors the owned amount, hooks both lists with their
 * empty-state texts, and selects the starting toggle from FirstSelectToggleID. The close button
 * closes through PopupController, and Close deactivates the object after the close animation.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Shop;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UnityEngine.Assertions;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.Shop
{
    public class ShopMainCurrencyView : Parts.Popup
    {
        /// <summary>
        /// 背景のカラー
        /// </summary>
        private static readonly Color POPUP_FILTER_COLOR = new Color(1, 1, 1, 0.25f);

        /// <summary>
        /// 対価アイコン
        /// </summary>
        [SerializeField]
        [Header("対価アイコン")]
        private Image _currencyIconImage;

        /// <summary>
        /// 所持課金通貨
        /// </summary>
        [SerializeField]
        [Header("所持課金通貨テキスト")]
        private Text _haveMainCurrencyNumberText;

        /// <summary>
        /// スライドリスト
        /// </summary>
        [SerializeField]
        [Header("スライドリスト：お得商品")]
        private NodeFactory _slideList;

        /// <summary>
        /// スライドリスト
        /// </summary>
        [SerializeField]
        [Header("スライドリスト:アイテム")]
        private NodeFactory _slideListItem;

        /// <summary>
        /// トグルグループ
        /// </summary>
        [SerializeField]
        [Header("トグルグループ")]
        private Toggle[] _toggleGroup;

        /// <summary>
        /// お得商品購入不可表示
        /// </summary>
        [SerializeField]
        [Header("お得商品購入不可固定テキスト")]
        private GameObject _nothingText;

        /// <summary>
        /// アイテム購入不可表示
        /// </summary>
        [SerializeField]
        [Header("アイテム購入不可固定テキスト")]
        private GameObject _nothingItemText;

        /// <summary>
        /// ポップアップ挙動アニメーション定義
        /// </summary>
        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        [SerializeField]
        [Header("閉じるボタン")]
        private Button _closeButton;

        /// <summary>
        /// ポップアップ　オープン
        /// </summary>
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        /// <summary>
        /// ポップアップ　閉じる
        /// </summary>
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// ビューモデル
        /// </summary>
        private ReactiveProperty<IShopMainCurrencyViewModel> _viewModel =
            new ReactiveProperty<IShopMainCurrencyViewModel>();
        
        /// <summary>
        /// Viewモデルの受け口
        /// </summary>
        /// <param name="viewModel"></param>
        public void Bind(IShopMainCurrencyViewModel viewModel)
        {
            // The ReactiveProperty replays its value to Start's subscription, so binding before or
            // after Start both reach Initialize.
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// ビューの初期化
        /// </summary>
        /// <param name="viewModel"></param>
        private void Initialize(IShopMainCurrencyViewModel viewModel)
        {
            CommonIconLoader
                    .LoadMainCurrencyIconImage()
                    .Subscribe(sprite =>
                    {
                        _currencyIconImage.sprite = sprite;
                        _currencyIconImage.gameObject.SetActive(true);
                    })
                    .AddTo(this);

            // The owned amount is shown as a plain ToString of each value the model pushes.
            viewModel.HaveMainCurrency
                .Subscribe(haveCurrency =>
                {
                    _haveMainCurrencyNumberText.text = haveCurrency.ToString();
                })
                .AddTo(this);
            
            SetSlideList(viewModel);

            // FirstSelectToggleID is matched against 1-based positions. With ID 2, _toggleGroup[0]
            // goes off, _toggleGroup[1] goes on, and any later toggles go off. An ID of 0, or one
            // larger than the array length, leaves every toggle off.
            int count = 1;
            _toggleGroup.Foreach(x =>
            {
                x.isOn = viewModel.FirstSelectToggleID == count;
                count++;
            });
        }

        /// <summary>
        /// スライドリストのセットを行う
        /// </summary>
        private void SetSlideList(IShopMainCurrencyViewModel viewModel)
        {
            // Null lists are skipped, so only a real list redraws the bargain slide list and
            // updates its empty-state text.
            viewModel.SlideListShopList
                .Where(x => x != null)
                .Subscribe(list =>
                {
                    _slideList.Instance.GetComponent<SlideListShopView>().UpdateList(list);
                    // The "nothing to buy" text is shown exactly when ShopList is empty and hidden
                    // again once it has entries.
                    _nothingText.SetActive(list.ShopList.Count == 0);
                })
                .AddTo(this);
            
            // The item list follows the same rules with its own factory and its own empty-state
            // text, independent of the bargain list.
            viewModel.ItemShopList
                .Where(x => x != null)
                .Subscribe(list =>
                {
                    _slideListItem.Instance.GetComponent<SlideListShopView>().UpdateList(list);
                    _nothingItemText.SetActive(list.ShopList.Count == 0);
                })
                .AddTo(this);
        }

        /// <summary>
        /// ポップアップ　開始
        /// </summary>
        /// <returns></returns>
        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// ポップアップ　終了
        /// </summary>
        /// <returns></returns>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // The object is deactivated only once the close animation has finished.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// ポップアップ 閉じるボタン用ストリーム
        /// </summary>
        /// <returns></returns>
        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable(30);
        }

        private void Start()
        {
            OnClickCloseButton()
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);
            // Sets the popup background filter to white at alpha 0.25 when this popup starts.
            PopupController.Instance.ChangeFilterColor(POPUP_FILTER_COLOR);
            
            // Null is filtered out, so Initialize waits until Bind supplies a model.
            _viewModel.Where(x => x != null)
                    .Subscribe(Initialize)
                    .AddTo(this);
        }
    }
}
