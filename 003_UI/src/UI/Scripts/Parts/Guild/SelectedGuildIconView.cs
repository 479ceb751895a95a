/*
 * Shows one choice in the guild icon picker: the icon image, a selection frame that follows
 * IsSelected, a setting mark once IsSettled turns true and a New mark when IsNew is set. A click
 * on the trigger is passed to the view model's OnClick.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Guild
{
    /// <summary>
    /// 設定するギルドアイコンの表示
    /// </summary>
    public class SelectedGuildIconView : MonoBehaviour
    {
        //設定中アイコン
        [SerializeField, Tooltip("設定中アイコン")]
        private Image _settingIconImage;

        //選択中画像
        [SerializeField, Tooltip("選択中画像")]
        private Image _selectedImage;

        //Newアイコン
        [SerializeField, Tooltip("Newアイコン")]
        private Image _newIconImage;

        //ギルドアイコン画像
        [SerializeField, Tooltip("ギルドアイコン画像")]
        private Image _guildIconImage;

        //TouchOnTrigger
        [SerializeField, Header("TouchOnTrigger")]
        private InputActionEventTrigger _inputActionEventTrigger;

        public void Bind(ISelectedGuildIconViewModel viewModel)
        {
            // The frame is shown or hidden on every IsSelected value, so selection can move
            // between icons without rebinding.
            viewModel.IsSelected.Subscribe(isOn =>
                {
                    _selectedImage.gameObject.SetActive(isOn);
                }
            ).AddTo(this);
            viewModel.IsSettled.Subscribe(SetSettingIconIfNeeded).AddTo(this);
            SetNewIconIfNeeded(viewModel);
            GuildIconLoader.LoadGuildIconImage(viewModel.GuildIconID).Subscribe(sprite =>
            {
                _guildIconImage.sprite = sprite;
                _guildIconImage.gameObject.SetActive(true);
            }).AddTo(this);
            // Reacts on a click, so the icon is selected when the touch is released, not as soon
            // as it starts.
            _inputActionEventTrigger.OnInputActionAsObservable(Scripts.Common.InputActionType.Click)
                .Subscribe(_ => viewModel.OnClick());
        }

        /// <summary>
        /// Only a true value loads and shows the setting mark; a false value returns early and
        /// leaves the mark as it was.
        /// </summary>
        private void SetSettingIconIfNeeded(bool isOn)
        {
            if (!isOn)
            {
                return;
            }

            CommonIconLoader.LoadGuildIconSettingIcon().Subscribe(sprite =>
            {
                _settingIconImage.sprite = sprite;
                _settingIconImage.gameObject.SetActive(true);
            }).AddTo(this);
        }

        /// <summary>
        /// IsNew is read once at Bind, not observed; when false the New mark is hidden at once, and
        /// when true it appears after its sprite loads.
        /// </summary>
        private void SetNewIconIfNeeded(ISelectedGuildIconViewModel viewModel)
        {
            if (!viewModel.IsNew)
            {
                _newIconImage.gameObject.SetActive(false);
                return;
            }

            CommonIconLoader.LoadNewIconImage().Subscribe(sprite =>
            {
                _newIconImage.sprite = sprite;
                _newIconImage.gameObject.SetActive(true);
            }).AddTo(this);
        }
    }
}
