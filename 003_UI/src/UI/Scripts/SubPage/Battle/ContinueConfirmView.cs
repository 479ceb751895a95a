/*
 * Drives a battle popup where the player decides whether to continue. Once a view model is bound,
 * it plays the last fallen unit's continue voice, shows the lose node and the character art, and
 * picks which button group to show from the remaining continue count. It also displays the
 * player's main currency and routes accept, reject and retire taps to the view model. Each time
 * the view model emits ShowConfirmConsumeStonePopup, the view listens for the answer on a common
 * popup, then either closes every popup and continues, or closes just that popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models;
using Program.Scripts.Domains;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.MyPage;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UI.Scripts.SubPage.Battle
{
    /// <summary>
    ///  コンテニューリザルトのUIのviewのScriptです
    /// </summary>
    public class ContinueConfirmView : Parts.Popup
    {
        /// <summary>
        /// ID of the common popup whose Button2 answer triggers the continue in SubscribePopup.
        /// </summary>
        private const int CONFIRM_CONSUME_STONE_POPUP_ID = 12;

        /// <summary> サブページ開閉アニメーション状態名 </summary>
        private const string POPUP_ANIMATION_OPEN = "PopupAnimation_Open";

        /// <summary> サブページ開閉アニメーション状態名 </summary>
        private const string POPUP_ANIMATION_CLOSE = "PopupAnimation_Close";

        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        [SerializeField]
        [Header("キャラクター画像")]
        private List<Image> _characterImageList;

        [SerializeField]
        [Header("キャラ立ち絵のNode")]
        private GameObject _characterImagePartsNode;

        [SerializeField]
        [Header("キャラ立ち絵のprefab")]
        private MyPageCharacterNodeView _characterStandingPictureImage;

        [SerializeField]
        [Header("YouLoseNode")]
        private NodeFactory _youLoseNode;

        [SerializeField]
        [Header("所持課金通貨数")]
        private Text _hasMainCurrencyText;

        [SerializeField]
        [Header("コンテニュー可能Node")]
        private GameObject _hasContinueGroupNode;

        [SerializeField]
        [Header("コンテニュー可能回数")]
        private Text _possibleContinueTimesText;

        [SerializeField]
        [Header("コンテニュー可能回数Base")]
        private GameObject _possibleContinueTimesBase;

        [SerializeField]
        [Header("コンテニュー承認ボタン")]
        private Button _acceptButton;

        [SerializeField]
        [Header("コンテニュー拒否ボタン")]
        private Button _rejectButton;

        [SerializeField]
        [Header("コンテニュー不可Node")]
        private GameObject _noContinueGroupNode;

        [SerializeField]
        [Header("リタイアボタン")]
        private Button _retireAcceptButton;

        private readonly ReactiveProperty<IContinueConfirmViewModel> _viewModel =
            new ReactiveProperty<IContinueConfirmViewModel>();

        public void Bind(IContinueConfirmViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Runs for each non-null model bound through _viewModel, and each run adds another set of
        /// subscriptions and another face node.
        /// </summary>
        private void Initialize(IContinueConfirmViewModel viewModel)
        {
            // The voice comes from the unit that the battle statistics record as the last to die,
            // and it is played once per Initialize call.
            var battleStatistics = SingletonMonoBehaviour<BattleController>.Instance.Model.Statistics;
            var lastDeadUnit = battleStatistics.LastDeadUnit.ToBattleUnit();
            lastDeadUnit.VoicePlayer.Play(VoiceType.Continue);

            _youLoseNode.Instance.SetActive(true);
            // The same whole-character sprite is written to every Image in _characterImageList,
            // and each one is activated; an empty list simply shows nothing.
            MyPageCharacterImageLoader.LoadWholeCharacter(viewModel.ResourceID)
                .Subscribe(sprite =>
                {
                    _characterImageList.ForEach(x =>
                    {
                        x.sprite = sprite;
                        x.gameObject.SetActive(true);
                    });
                })
                .AddTo(this);

            SetCharacterFaceImage(viewModel.ResourceID);
            // CanContinueCount cases: -1 shows the continue group but hides the count base; 0
            // shows only the no-continue group; 2 shows the continue group with "2"; any other
            // negative value shows neither group.
            _hasContinueGroupNode.SetActive(viewModel.CanContinueCount > 0 || viewModel.CanContinueCount == -1);
            _noContinueGroupNode.SetActive(viewModel.CanContinueCount == 0);
            _possibleContinueTimesBase.gameObject.SetActive(!(viewModel.CanContinueCount == -1));
            _possibleContinueTimesText.text = viewModel.CanContinueCount.ToString();

            // コンテニューで消費する石の情報Viewを初期化する
            ConsumableCurrencyData.Instance.MainCurrency.Subscribe(x =>
            {
                // A null currency entry is shown as "0" instead of reading TotalAmount.
                if (x == null)
                {
                    _hasMainCurrencyText.text = "0";
                }
                else
                {
                    _hasMainCurrencyText.text = x.TotalAmount.ToString();
                }
            }).AddTo(this);
            // Runs after the subscribe call, so it replaces anything the subscription wrote
            // synchronously; later MainCurrency emissions write over it again.
            _hasMainCurrencyText.text = viewModel.HasMainCurrency.ToString();

            // Accept only notifies the view model; this view opens nothing itself.
            _acceptButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickAcceptButton();
                })
                .AddTo(this);
            _rejectButton.OnClickAsObservable()
                .Subscribe(_ => { viewModel.OnClickRejectButton(); })
                .AddTo(this);

            _retireAcceptButton.OnClickAsObservable()
                .Subscribe(_ => { viewModel.OnClickRetireButton(); })
                .AddTo(this);

            // Each emission calls SubscribePopup, which adds another listener on the confirm popup
            // ID.
            viewModel.ShowConfirmConsumeStonePopup
                .Subscribe(_ =>
                {
                    SubscribePopup(viewModel);
                })
                .AddTo(this);
        }

        /// <summary>
        /// キャラの顔アイコンの表示
        /// </summary>
        private void SetCharacterFaceImage(string resourceId)
        {
            // Instantiating with worldPositionStays false keeps the prefab's local layout under
            // the node; every call adds another instance.
            var myPageCharacterNodeView = Instantiate(_characterStandingPictureImage, _characterImagePartsNode.transform, false);
            var faceID = 8;
            // The model is built from the resource ID alone, with null as its second argument,
            // only to be passed to InitCharacterImage.
            var currentSelectedCharacter = new MyPageCharacterModel(resourceId, null);
            myPageCharacterNodeView.InitCharacterImage(currentSelectedCharacter, faceID);
        }

        /// <summary>
        /// Listens on PopupController for answers to CONFIRM_CONSUME_STONE_POPUP_ID; each call adds
        /// a subscription that lives as long as this component.
        /// </summary>
        private void SubscribePopup(IContinueConfirmViewModel viewModel)
        {
            PopupController.Instance.ObservableCommonPopupSelectButton(CONFIRM_CONSUME_STONE_POPUP_ID)
            .Subscribe(select =>
            {
                // On Button2, every popup is closed before continuing. Any other choice
                // closes only the confirm popup and leaves this screen open.
                if (select == SelectType.Button2)
                {
                    PopupController.Instance.CloseAllStartAsCoroutine();
                    viewModel.OnClickContinueButton();
                }
                else
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                }
            })
            .AddTo(this);
        }

        /// <summary>
        /// Only plays the open state and does not activate the object, so the object must already
        /// be active for the Animator to run.
        /// </summary>
        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// Hides the object only after the close state's PlayAsync has been yielded.
        /// </summary>
        public override System.Collections.IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Null is filtered out, so the property's initial empty value never reaches Initialize.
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
