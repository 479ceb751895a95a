/*
 * A settings popup with a sound on/off toggle pair and three volume sub-views for BGM, SE and
 * voice. Bind first fills the sub-views and toggle states from the view model. It then subscribes
 * to toggle changes and marks the views as open. Finally it wires the close button to
 * PopupController. Every frame, Update shows or hides the volume covers according to the on
 * toggle.
 */
using System.Collections;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    internal class SubPageSettingView : Parts.Popup
    {
        [SerializeField]
        private Button CloseButton;

        [Header("ボタンがタップされた時のサウンドの番号")]
        [SerializeField]
        CommonSoundType _soundTypeToggleClick;

        [SerializeField]
        Toggle _soundOnToggle;

        [SerializeField]
        Toggle _soundOffToggle;

        [Header("ボタンがタップされた時のサウンドの番号")]
        [SerializeField]
        CommonSoundType _soundTypeCloseButtonClick;

        [SerializeField]
        GameObject BgmHide;

        [SerializeField]
        GameObject SeHide;

        [SerializeField]
        GameObject VoiceHide;

        [SerializeField]
        SubPageVolumeSettingView _bgmView;

        [SerializeField]
        SubPageVolumeSettingView _seView;

        [SerializeField]
        SubPageVolumeSettingView _voiceView;
        
        [SerializeField]
        Animator _popupAnimator;

        private bool _isOpen;

        public void Bind(SettingViewModel viewModel)
        {
            InitView(viewModel);
            // This runs while _isOpen is still false, so any value delivered during Bind updates
            // the view model without a click sound.
            PushSoundToggle(viewModel);
            IsOpen();
            CloseButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);
        }

        void Update()
        {
            // Polled every frame, so the covers follow the toggle however it changes.
            SoundEnable(_soundOnToggle.isOn);
        }

        void SoundEnable(bool isSound)
        {
            // The covers are active only when sound is off.
            BgmHide.SetActive(!isSound);            
            SeHide.SetActive(!isSound);            
            VoiceHide.SetActive(!isSound);
        }

        void PushSoundToggle(SettingViewModel viewModel)
        {
            OnChangeSoundToggle().Subscribe(value =>
            {
                if (_isOpen)
                {
                    SoundPlayer.Instance.PlayCommonSound(_soundTypeToggleClick);
                }

                // The view model is updated on every toggle change, whether or not the sound
                // plays.
                viewModel.SetIsSound(value);
            });
            
        }

        void SetSoundToffleButtons(SettingViewModel viewModel) 
        {

                _soundOnToggle.isOn = viewModel.GetIsSound();
                // The off toggle always gets the opposite of the stored value.
                _soundOffToggle.isOn = !viewModel.GetIsSound( );
        }
        void InitView(SettingViewModel viewModel)
        {
            ObserverSoundSettings(viewModel);
            SetSoundToffleButtons(viewModel);
        }

        void ObserverSoundSettings(SettingViewModel viewModel)
        {
            _bgmView.Init(viewModel.GetBgmViewModel());
            _seView.Init(viewModel.GetSeViewModel());
            _voiceView.Init(viewModel.GetVoiceViewModel());
        }

        IObservable<bool> OnChangeSoundToggle()
        {
            return _soundOnToggle.OnValueChangedAsObservable();
        }
        
        public override IEnumerator Open()
        {
            // The object is activated before the animation so the animator can play.
            gameObject.SetActive(true);
            yield return _popupAnimator.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimator.PlayAsync("SubPageIndexAnimation_Close");
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Both this view and the three volume sub-views are marked open, which lets later toggle
        /// changes play the click sound.
        /// </summary>
        void IsOpen() 
        {
            _bgmView.SetIsOpen(true);
            _seView.SetIsOpen(true);
            _voiceView.SetIsOpen(true);
            _isOpen = true;
        }
    }
}
