/*
 * Shows one user icon entry: the thumbnail, optional NEW and in-use badges, a status bonus icon
 * with its value, and a selection frame, and forwards clicks to the view model. Bind only stores
 * the view model in a ReactiveProperty; Start subscribes to it, and Initialize runs for each
 * non-null value, so binding before or after Start both work. Each image is loaded asynchronously
 * and shown only when its sprite arrives; on a load error the message is logged and that image is
 * hidden. Every subscription is tied to this component with AddTo.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.UserProfile;
using UI.Scripts.UIEnum;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts.UserProfile
{
    public class UserIconSettingView : MonoBehaviour
    {
        #region Constants

        /// <summary>
        /// Format for the status bonus text; a bonus of 5 becomes "+5".
        /// </summary>
        private const string STATUS_UP_VALUE_FORMAT = "+{0}";

        #endregion

        #region Serialize Fields

        [SerializeField]
        [Header("ユーザーサムネイル画像")]
        Image _userIconImage;
        [SerializeField]
        [Header("NEWアイコン")]
        Image _newIconImage;
        [SerializeField]
        [Header("設定中アイコン")]
        Image _settingIconImage;
        [SerializeField]
        [Header("ステータスアイコン")]
        Image _statusIconImage;
        [SerializeField]
        [Header("ステータス上昇値テキスト")]
        Text _statusUpValueText;
        [SerializeField]
        [Header("選択された画像枠")]
        Image _selectedImage;
        [SerializeField]
        [Header("InputActionEventTrigger")]
        InputActionEventTrigger _eventTrigger;

        #endregion



        /// <summary>
        /// ReactiveProperty sends its current value to each new subscriber and ignores a set to the
        /// value it already holds, so binding the same instance twice does not run Initialize
        /// again.
        /// </summary>
        private ReactiveProperty<IUserIconSettingViewModel> _viewModel = new ReactiveProperty<IUserIconSettingViewModel>();

        public void Bind(IUserIconSettingViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void Initialize(IUserIconSettingViewModel viewModel)
        {

            var eventTrigger = _eventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Subscribe(_ => {
                    viewModel.OnClickUserImage();
                });
            eventTrigger.AddTo(this);


            viewModel.Selected.Subscribe(isSelected => { _selectedImage.enabled = isSelected; }).AddTo(this);

            // The frame's GameObject is switched on so that whether the selection frame shows
            // depends only on the Image's enabled flag.
            _selectedImage.gameObject.SetActive(true);
            _selectedImage.enabled = false;

            UserThumbnailCommonLoader.Load(viewModel.UserImageID).Subscribe(sprite =>
            {
                _userIconImage.sprite = sprite;
                _userIconImage.gameObject.SetActive(true);
            }, ex =>
            {
                Debug.Log(ex.Message);
                _userIconImage.gameObject.SetActive(false);
            }).AddTo(this);

            // The NEW and in-use badges are only loaded when flagged; otherwise they are left in
            // whatever state the prefab gives them.
            if (viewModel.IsNew)
            {
                LoadNewIcon();
            }
            if (viewModel.IsSetting)
            {
                LoadSettingIcon();
            }
            SetStatusData(viewModel.StatusType, viewModel.StatusUpValue);
        }

        private void LoadNewIcon()
        {
            CommonIconLoader.LoadNewIconImage().Subscribe(sprite => {
                _newIconImage.sprite = sprite;
                _newIconImage.gameObject.SetActive(true);
            }, ex => {
                Debug.Log(ex.Message);
                _newIconImage.gameObject.SetActive(false);
            }).AddTo(this);
        }

        private void LoadSettingIcon()
        {
            CommonIconLoader.LoadSettingIconImage().Subscribe(sprite => {
                _settingIconImage.sprite = sprite;
                _settingIconImage.gameObject.SetActive(true);
            }, ex => {
                Debug.Log(ex.Message);
                _settingIconImage.gameObject.SetActive(false);
            }).AddTo(this);
        }

        private void SetStatusData(CharacterStatusParameterType type, int upValue)
        {
            // With no status type or a zero bonus, neither the status icon nor the text is
            // touched, so both keep their prefab state.
            if (type == CharacterStatusParameterType.None || upValue == 0)
            {
                return;
            }

            CommonIconLoader.LoadParameterIconImage(type).Subscribe(sprite => {
                _statusIconImage.sprite = sprite;
                _statusIconImage.gameObject.SetActive(true);
            }, ex => {
                Debug.Log(ex.Message);
                _statusIconImage.gameObject.SetActive(false);
            }).AddTo(this);

            _statusUpValueText.text = String.Format(STATUS_UP_VALUE_FORMAT, upValue);
            _statusUpValueText.gameObject.SetActive(true);
        }

        public void Start()
        {
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize).AddTo(this);
        }

    }
}
