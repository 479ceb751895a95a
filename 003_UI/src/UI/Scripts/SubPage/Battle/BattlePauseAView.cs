/*
 * Drives a battle pause popup: once a view model is bound, it loads the mana diagram and routes
 * retire, continue, close, config and back-filter taps to that view model. Bind stores the model
 * in a reactive property, and Start subscribes to it so that Initialize runs for each non-null
 * value. Open and Close play the Animator states that show and hide the object. Retire first opens
 * a confirm popup through PopupController, and the view model hears of it only when that popup
 * returns Button2.
 */
using System;
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Battle
{
    public class BattlePauseAView : Parts.Popup
    {
        /// <summary> サブページ開閉アニメーション状態名 </summary>
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        /// <summary> サブページ開閉アニメーション状態名 </summary>
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary> リタイアするか確認するポップアップのID </summary>
        private const int POPUP_ID_RETIRE = 141;

        [SerializeField]
        [Header("属性相関図")]
        private Image _manaDiagramImage;

        [SerializeField]
        [Header("リタイアボタン")]
        private Button _retireButton;

        [SerializeField]
        [Header("続けるボタン")]
        private Button _continueButton;

        [SerializeField]
        [Header("設定ボタン")]
        private Button _configButton;

        [SerializeField]
        [Header("閉じるボタン")]
        private Button _closeButton;

        [SerializeField]
        [Header("ページ開閉Animator")]
        private Animator _popupAnimation;

        /// <summary>
        /// Holds the bound view model; it starts null, so nothing is wired until Bind sets a value
        /// and the subscription from Start sees it.
        /// </summary>
        private readonly ReactiveProperty<IBattlePauseAViewModel> _viewModel =
            new ReactiveProperty<IBattlePauseAViewModel>();

        /// <summary>
        /// Can be called before or after Start, because the subscription made in Start receives the
        /// property's current value when it subscribes.
        /// </summary>
        public void Bind(IBattlePauseAViewModel battlePauseAViewModel)
        {
            _viewModel.Value = battlePauseAViewModel;
        }

        /// <summary>
        /// Runs once per non-null model pushed through _viewModel; every run adds its own set of
        /// subscriptions, each tied to this component's lifetime by AddTo.
        /// </summary>
        private void Initialize(IBattlePauseAViewModel battlePauseAViewModel)
        {
            // If the sprite load fails, the diagram object is hidden instead of being left with no
            // sprite.
            HelpImageLoader.LoadManaDiagram()
                .Subscribe(sprite =>
                    {
                        _manaDiagramImage.sprite = sprite;
                        _manaDiagramImage.gameObject.SetActive(true);
                    },
                    ex => { _manaDiagramImage.gameObject.SetActive(false); });

            _retireButton.OnClickAsObservable()
                .Subscribe(_ => { SubscribePopupConfirmRetire(battlePauseAViewModel); })
                .AddTo(this);

            // Continue and close are merged, so either button resumes through the same view model
            // call.
            Observable.Merge(
                    _continueButton.OnClickAsObservable(),
                    _closeButton.OnClickAsObservable()
                )
                .Subscribe(_ => { battlePauseAViewModel.OnClickContinueButton(); })
                .AddTo(this);

            // Config only forwards the tap; this view opens nothing itself.
            _configButton.OnClickAsObservable()
                .Subscribe(_ => { battlePauseAViewModel.OnClickConfigButton(); })
                .AddTo(this);

            // Only the first back-filter tap made while this pause screen is the current
            // transition is taken, and it resumes play. A tap that arrives while another
            // transition is current is dropped.
            PopupController.Instance
                .OnClickBackFilter
                .Where(x => PopupController.Instance.CurrentPopupTransition is
                                PageTransitions.Battle.BattlePauseATransition)
                .First()
                .Subscribe(_ => { battlePauseAViewModel.OnClickContinueButton(); })
                .AddTo(this);
        }

        /// <summary>
        /// Each retire click adds a new subscription to the confirm popup. The confirm popup is
        /// closed whichever button was pressed, and only Button2 retires.
        /// </summary>
        private void SubscribePopupConfirmRetire(IBattlePauseAViewModel battlePauseAViewModel)
        {
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID_RETIRE)
                .Subscribe(
                    type =>
                    {
                        if (type == SelectType.Button2)
                        {
                            battlePauseAViewModel.OnClickRetireButton();
                        }

                        PopupController.Instance.CloseStartAsCoroutine();
                    })
                .AddTo(this);
        }

        /// <summary>
        /// Activates the object before playing the open state, since an Animator on an inactive
        /// GameObject does not run.
        /// </summary>
        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// The object is hidden only after the close state's PlayAsync has been yielded, so the
        /// close animation plays on a still-active object.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Filtering out null skips the property's initial empty value, so Initialize never
        /// receives a null model.
        /// </summary>
        private void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
