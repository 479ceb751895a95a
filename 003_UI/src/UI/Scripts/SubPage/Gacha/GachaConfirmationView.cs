/*
 * Shows a confirmation popup before a gacha draw, then forwards a press of the draw button to the
 * view model. Bind only stores the view model in a reactive property. Start subscribes to that
 * property and skips null, so Initialize runs whether Bind comes before or after Start. Initialize
 * then fills in the banner, the currency name, the amount held now and after paying, and the
 * draw-count label. Cancel and close both ask PopupController to close.
 */
using DG.Tweening;
using System;
using System.Collections;
using Program.Scripts.Extensions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Gacha
{
    public class GachaConfirmationView : Parts.Popup
    {
        const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        const string CONFIRM_BODY_TEXT_FORMAT = "<color=yellow>{0}</color>を消費してガチャを引きますか？";
        const string POPUP_BUTTON_TEXT_FORMAT = "<size=45>{0}</size> 回引く";

        [SerializeField]
        [Header("アニメーション")]
        Animator _popupAnimation;

        [SerializeField]
        [Header("ガチャバナー")]
        Image _mypageBannerImage;

        [SerializeField]
        [Header("対価物テキスト")]
        Text _valueObjectText;

        [SerializeField]
        [Header("現在の所持数テキスト")]
        Text _haveCurrencyCurrentNumberText;

        [SerializeField]
        [Header("消費後の所持テキスト")]
        Text _haveCurrencyAfterNumberText;
        
        [SerializeField]
        [Header("X回引くボタン")]
        NodeFactory _popupSelectionButtonGacha1PartsNode;

        [SerializeField]
        [Header("キャンセルボタン")]
        Button _cancelButton;

        [SerializeField]
        [Header("閉じるボタン")]
        Button _closeButton;

        // 代入タイミングがAwake後なので初期化
        readonly IReactiveProperty<IGachaVisualViewModel> _viewModel = new ReactiveProperty<IGachaVisualViewModel>();

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);

            // Deactivation waits until the close animation has been yielded, so the animation
            // plays before the popup vanishes.
            gameObject.SetActive(false);
        }

        public void Bind(IGachaVisualViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        void Initialize(IGachaVisualViewModel viewModel)
        {
            // バナー画像
            BannerLoader.Load(viewModel.BannerImageResourceID).SubscribeToImage(_mypageBannerImage).AddTo(this);

            _valueObjectText.text = string.Format(CONFIRM_BODY_TEXT_FORMAT, viewModel.SelectedGachaCurrencyType.ToDisplayName());

            _haveCurrencyCurrentNumberText.text = viewModel.HaveCurrencyForSelectedGacha.ToString();
            // The after value is the amount held minus the amount needed, e.g. 300 held and 100
            // needed shows 200; nothing here checks that enough is held.
            _haveCurrencyAfterNumberText.text = (viewModel.HaveCurrencyForSelectedGacha - viewModel.NeedCurrencyForSelectedGacha).ToString();

            // 回数Nodeから子を取得
            var gachaChara1Button = _popupSelectionButtonGacha1PartsNode.Instance.GetComponent<Button>();
            // The first child Text of the node's instance gets the draw count wrapped in a size-45
            // tag.
            gachaChara1Button.GetComponentInChildren<Text>().text = string.Format(POPUP_BUTTON_TEXT_FORMAT, viewModel.SelectedGachaCount);

            gachaChara1Button.OnClickAsObservable().Subscribe(_ =>
            {
                // The label shows SelectedGachaCount, but the click passes GachaTimesType, so the
                // view model picks the draw from that value.
                viewModel.OnClickGachaButton(viewModel.GachaTimesType);
            }).AddTo(this);

            _cancelButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);
        }

        void Start()
        {
            // A ReactiveProperty replays its current value to new subscribers, so a view model
            // bound before Start still reaches Initialize here.
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);

            _closeButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);
        }
    }
}
