/*
 * Runs the guild icon selection popup: it shows the selected icon, fills the slide list when the
 * standard toggle is turned on, and confirms the choice through a common popup. Start wires the
 * close button and then runs Initialize for each non-null view model given to Bind. The view model
 * drives the flow: the determination button goes to it, it asks for the confirmation popup through
 * ShowSetIconPopup, and it is told when a button on that popup is pressed. Changes to the selected
 * icon reload the sprite shown in the preview image.
 */
using System;
using System.Collections;
using System.Linq;
using DG.Tweening;
using Program.Scripts.Extensions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CommonPopup = UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.SubPage.Guild
{
    public class GuildIconDetailView : Parts.Popup
    {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        // 決定ボタン押下時のポップアップID
        private const int SET_ICON_POPUP_ID = 164;

        // スライドリストのスクロールビュー
        private SlideListGuildIconSelectView _slideListView;

        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        [SerializeField]
        [Header("閉じるボタン")]
        private Button _closeButton;

        [SerializeField]
        [Header("標準アイコントグル")]
        private Toggle _standardToggle;

        [SerializeField]
        [Header("標準アイコントグル：注目アイコン")]
        private Image _standardNoticeIcon;

        [SerializeField]
        [Header("選択中のギルドアイコン")]
        private Image _selectedGuildIcon;

        [SerializeField]
        [Header("スライドリスト")]
        private NodeFactory _slideListNodeFactory;

        [SerializeField]
        [Header("決定ボタン")]
        private Button _determinationButton;

        /// <summary>
        /// Stores the view model given to Bind; Initialize runs when it becomes non-null, and Close
        /// reads it.
        /// </summary>
        readonly ReactiveProperty<IGuildIconDetailViewModel> _viewModel = new ReactiveProperty<IGuildIconDetailViewModel>();

        public void Bind(IGuildIconDetailViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Wires all view-model-dependent behaviour; the notice icon is decided once, from the list
        /// as it stands at binding time.
        /// </summary>
        private void Initialize(IGuildIconDetailViewModel viewModel)
        {
            // 標準アイコンのアイコンが未確認のアイコンならば注目アイコンを表示
            SetNoticeIconIfNeeded(viewModel);

            // 標準アイコンのトグルが押されたときの処理
            _standardToggle.OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(_ =>
                {
                    // The list view component is fetched from the node factory each time the
                    // toggle turns on, and the list is refreshed from the view model's slide list
                    // data.
                    _slideListView = _slideListNodeFactory.Instance.GetComponent<SlideListGuildIconSelectView>();
                    _slideListView.UpdateList(viewModel.SlideListView);
                })
                .AddTo(this);

            // 選択中のギルドアイコンが変更されたら画像も変更する
            viewModel.SelectedGuildIcon
                .Subscribe(UpdataGuildIcon)
                .AddTo(this);

            // 決定ボタンが押されたとき
            _determinationButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickDeterminationButton();
                })
                .AddTo(this);

            // 決定ボタン押下時のポップアップ表示
            viewModel.ShowSetIconPopup
                .Subscribe(__ =>
                {
                    // 遷移情報の取得
                    PopupController.Instance.GetCommonPopupTransition(SET_ICON_POPUP_ID);

                    // ダイアログ表示
                    SubscribePopUpSelectButton(SET_ICON_POPUP_ID)
                        .Subscribe(selectType =>
                        {
                            // ポップアップ決定ボタンが押されたとき
                            viewModel.OnClickPopupButton();
                        })
                        .AddTo(this);
                })
                .AddTo(this);
        }

        /// <summary>
        /// 標準アイコンのアイコンが未確認のアイコンならば注目アイコンを表示する
        /// </summary>
        private void SetNoticeIconIfNeeded(IGuildIconDetailViewModel viewModel)
        {
            // The notice icon is shown when at least one icon in the list is new; an empty list
            // counts as no match.
            var isMatch = viewModel.SlideListView.GuildIconList.Any(x => x.IsNew);

            if (!isMatch)
            {
                return;
            }

            // The notice sprite loads asynchronously, and the icon is made visible only once it
            // has arrived.
            CommonIconLoader.LoadNoticeIconImage()
                .Subscribe(sprite =>
                {
                    _standardNoticeIcon.sprite = sprite;
                    _standardNoticeIcon.gameObject.SetActive(true);
                })
                .AddTo(this);
        }

        /// <summary>
        /// 選択中のギルドアイコンの画像を変更する
        /// </summary>
        private void UpdataGuildIcon(ISelectedGuildIconViewModel viewModel)
        {
            // The sprite is loaded asynchronously by the icon ID, so the preview image updates
            // only when the load finishes.
            GuildIconLoader.LoadGuildIconImage(viewModel.GuildIconID)
                .Subscribe(sprite =>
                {
                    _selectedGuildIcon.sprite = sprite;
                    _selectedGuildIcon.gameObject.SetActive(true);
                })
                .AddTo(this);
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            // The view model is told before the close animation starts; this needs Bind to have
            // been called, since _viewModel.Value is read directly.
            _viewModel.Value.BeforeClose();

            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);

            gameObject.SetActive(false);
        }

        /// <summary> 閉じるボタン押下時の通知を取得 </summary>
        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        /// <summary> ポップアップボタン押下時の通知を取得 </summary>
        private IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
        {
            // FromCoroutineValue runs the OpenCommonPopup coroutine when subscribed and takes the
            // observable it yields; SelectMany then flattens it into the stream of button
            // selections from that popup.
            return Observable.FromCoroutineValue<IObservable<CommonPopup.SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID)).SelectMany(x => x);
        }

        private void Start()
        {
            // 閉じるボタンが押されたと判定する
            OnClickCloseButton()
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);

            // Initialize subscribes per view model, so a view model bound before Start is picked
            // up as soon as this subscription is made.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
