/*
 * Binds a volume slider and a sound on/off toggle to a SoundVolumeSettingModel. Init first pushes
 * the model's volume and on/off state into the controls, then subscribes to both. Toggle changes
 * update the model and reload the slider from it, while slider changes reach the model only when
 * the toggle is on. While the toggle is off, Update pins the slider at zero every frame, and
 * because the slider handler skips writes then, the stored volume is left as it was.
 */
using System;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class SubPageVolumeSettingView : MonoBehaviour
    {
        [SerializeField, Header("ボタンがタップされた時のサウンドの番号")]
        private CommonSoundType _soundTypeToggleClick;

        /// <summary>
        /// Gates the toggle click sound; it stays false until SetIsOpen(true), so toggle changes
        /// made before that, such as the one in Init, play no sound.
        /// </summary>
        private bool _isOpen = false;

        [SerializeField]
        Slider _volumeSlider;

        [SerializeField]
        Toggle _isSoundToggle;

        void Update () {
            
            //音の管理
            if (!GetIsSound()) {
                // Runs every frame, so the slider cannot be moved away from zero while sound is
                // off.
                SetVolumeSlider(0);
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="SoundVolumeSettingModel"></param>
        public void Init(SoundVolumeSettingModel SoundVolumeSettingModel)
        {
            SetVolumeSlider(SoundVolumeSettingModel.GetSoundVolume());
            SetSoundToggle(SoundVolumeSettingModel.GetIsSoundOn());
            
            IsSoundSwitch(SoundVolumeSettingModel);
            SliderValueSetting(SoundVolumeSettingModel);
        }

        /// <summary>
        /// トグルによる音のオンオフ
        /// </summary>
        /// <param name="SoundVolumeSettingModel"></param>
        void IsSoundSwitch(SoundVolumeSettingModel SoundVolumeSettingModel)
        {
            OnChangeSoundToggle().Subscribe(_value =>
            {
                if (_isOpen)
                {
                    //音を鳴らす
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_soundTypeToggleClick);
                }

                // The on/off state is stored before the volume is read back, so the slider shows
                // whatever volume the model reports for the new state.
                SoundVolumeSettingModel.SetIsSoundOn(_value);
                SetVolumeSlider(SoundVolumeSettingModel.GetSoundVolume());
            });
        }

        /// <summary>
        /// ボリュームスライダーのメソッド
        /// </summary>
        void SliderValueSetting(SoundVolumeSettingModel SoundVolumeSettingModel)
        {
            OnChangeVolumeSlider().Subscribe(value =>
            {
                // Skipping writes while sound is off keeps the zero forced by Update out of the
                // model, so a stored volume of 0.7 is not overwritten by that 0.
                if (GetIsSound())
                {
                    SoundVolumeSettingModel.SetSoundVolume(value); 
                }
            });
        }
        
        /// <summary>
        /// ボリュームスライダーの値を変える
        /// </summary>
        /// <param name="volume"></param>
        public void SetVolumeSlider(float volume)
        {
            _volumeSlider.value = volume;
        }

        /// <summary>
        /// トグルの値を変える
        /// </summary>
        /// <param name="isSound"></param>
        public void SetSoundToggle(bool isSound)
        {
            _isSoundToggle.isOn = isSound;
        }

        /// <summary>
        /// ボリューム値を返す
        /// </summary>
        /// <returns></returns>
        public float GetVolume()
        {
            return _volumeSlider.value;
        }

        /// <summary>
        /// 音の有無を返す
        /// </summary>
        /// <returns></returns>
        public bool GetIsSound()
        {
            return _isSoundToggle.isOn;
        }
        
        /// <summary>
        /// ボリュームスライダーの値を送信するObservable
        /// </summary>
        /// <returns></returns>
        public IObservable<float> OnChangeVolumeSlider()
        {
            return _volumeSlider.OnValueChangedAsObservable();
        }
        
        /// <summary>
        /// 初期化ができたらtrue
        /// </summary>
        public void SetIsOpen(bool isOpen)
        {
            _isOpen = isOpen;
        }

        /// <summary>
        /// サウンドのトグルのObservable
        /// </summary>
        /// <returns></returns>
        public IObservable<bool> OnChangeSoundToggle()
        {
            return _isSoundToggle.OnValueChangedAsObservable();
        }
    }
}
