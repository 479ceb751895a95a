/*
 * Shows a popup with one character's details, driven by a view model passed to Bind. Bind only
 * stores the model. Start subscribes to that store, so Initialize runs for a non-null model
 * whether Bind is called before or after Start, and runs again for each later model that differs
 * from the current one. Initialize wires the buttons, fills the name texts, starts the sprite
 * loads and sets up the tabs, whose slide lists are bound lazily.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Library
{
    public class LibraryCharacterDetailView : Parts.Popup
    {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField, Tooltip("ポップアップAnimator")] private Animator _popupAnimation;
        [SerializeField, Tooltip("閉じるボタン")] private Button _closeButton;
        [SerializeField, Tooltip("キャラクター立ち絵画像")] private Image _characterImage;
        [SerializeField, Tooltip("全身Ver画面ボタン")] private Button _fullVersionButton;
        [SerializeField, Tooltip("バトルVer画面ボタン")] private Button _battleVersionButton;
        [SerializeField, Tooltip("世界アイコン画像")] private Image _worldIconImage;
        [SerializeField, Tooltip("冠名テキスト")] private Text _crownNameText;
        [SerializeField, Tooltip("キャラクター名テキスト")] private Text _characterNameText;
        [SerializeField, Tooltip("ステータストグル")] private Toggle _statusToggle;
        [SerializeField, Tooltip("ステータスグループNode")] private NodeFactory _statusGroupNode;
        [SerializeField, Tooltip("プロフィールトグル")] private Toggle _profileToggle;
        [SerializeField, Tooltip("プロフィールグループNode")] private NodeFactory _progileGroupNode;
        [SerializeField, Tooltip("ボイストグル")] private Toggle _voiceToggle;
        [SerializeField, Tooltip("ボイストグルテキスト")] private GameObject _voiceToggleOffText;
        [SerializeField, Tooltip("ボイスグループNode")] private NodeFactory _voiceGroupNode;

        /// <summary>
        /// Null until Bind is called; Start filters nulls out, so Initialize never receives one.
        /// </summary>
        private readonly ReactiveProperty<ILibraryCharacterDetailViewModel> _viewModel = new ReactiveProperty<ILibraryCharacterDetailViewModel>();
        /// <summary>
        /// Black with zero alpha, so fully transparent; Initialize hands it to the popup
        /// controller's filter.
        /// </summary>
        private readonly Color _popupColor = new Color(0f, 0f, 0f, 0f);

        public void Bind(ILibraryCharacterDetailViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void Initialize(ILibraryCharacterDetailViewModel viewModel)
        {
            // Closing goes through the shared popup controller rather than calling Close directly;
            // AddTo ties each subscription here to this component's lifetime.
            _closeButton.OnClickAsObservable().Subscribe(_ => { PopupController.Instance.CloseStartAsCoroutine(); }).AddTo(this);
            _fullVersionButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickFullVersionButton(); }).AddTo(this);
            _battleVersionButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickBattleVersionButton(); }).AddTo(this);
            _crownNameText.text = viewModel.CrownName;
            _characterNameText.text = viewModel.CharacterName;
            LoadImages(viewModel);
            SubscribeToggleChange(viewModel);

            PopupController.Instance.ChangeFilterColor(_popupColor);
        }

        private void LoadImages(ILibraryCharacterDetailViewModel viewModel)
        {
            LoadCharacterImage(viewModel.CharacterResourceID);
            LoadWorldIconImage(viewModel.WorldType);
        }

        /// <summary>
        /// Each tab binds its slide list only once. Where keeps true values and First ends the
        /// stream after the first one, so switching a toggle off and on again does not rebind. The
        /// UniRx toggle stream also emits the current value on subscribe, so a toggle that is
        /// already on binds immediately.
        /// </summary>
        private void SubscribeToggleChange(ILibraryCharacterDetailViewModel viewModel)
        {
            _statusToggle.OnValueChangedAsObservable().Where(isOn => isOn).First().Subscribe(_ =>
                _statusGroupNode.Instance.GetComponent<StatusDetailSlideListAView>().Bind(viewModel.StatusSlideListViewModel)).AddTo(this);
            _profileToggle.OnValueChangedAsObservable().Where(isOn => isOn).First().Subscribe(_ =>
                _progileGroupNode.Instance.GetComponent<StatusDetailSlideListBView>().Bind(viewModel.ProfileSlideListViewModel)).AddTo(this);
            // Voice depends on IsAcquired. When it is false, the toggle cannot be clicked, the
            // off-text outline is disabled, and the early return leaves the voice list unbound.
            _voiceToggle.interactable = viewModel.IsAcquired;
            _voiceToggleOffText.GetComponent<CircleOutline>().enabled = viewModel.IsAcquired;
            if (!viewModel.IsAcquired) return;
            _voiceToggle.OnValueChangedAsObservable().Where(isOn => isOn).First().Subscribe(_ =>
                    _voiceGroupNode.Instance.GetComponent<StatusDetailSlideListCView>().Bind(viewModel.VoiceSlideListViewModel))
                .AddTo(this);
        }

        /// <summary>
        /// The image object is activated only inside the callback, once the loader delivers a
        /// sprite.
        /// </summary>
        private void LoadCharacterImage(string resourceID)
        {
            MyPageCharacterImageLoader.LoadWholeCharacter(resourceID).Subscribe(sprite =>
            {
                _characterImage.sprite = sprite;
                _characterImage.gameObject.SetActive(true);
            });
        }

        private void LoadWorldIconImage(WorldType worldType)
        {
            CommonIconLoader.LoadWorldIconImage(worldType).Subscribe(sprite =>
            {
                _worldIconImage.sprite = sprite;
                _worldIconImage.gameObject.SetActive(true);
            });
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// Deactivation happens only after the yielded close animation completes.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// ReactiveProperty replays its current value on subscribe, so a model bound before Start
        /// still reaches Initialize.
        /// </summary>
        void Start()
        {
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }
    }
}
