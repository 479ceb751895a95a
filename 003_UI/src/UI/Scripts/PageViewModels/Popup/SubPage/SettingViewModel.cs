/*
 * Process-wide sound settings, reached through a single static instance built from bgm, se and
 * voice group models. A master on flag is stored in PlayerPrefs and mapped to SoundManager's
 * master volume as 1 or 0. For each group, the on flag and the scaled volume are combined, and the
 * result is pushed to the matching SoundManager volumes. The remaining members expose current
 * values and observables to the settings UI.
 */
using UnityEngine;
using UniRx;
using Utage;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class SettingViewModel
    {
        private const string SOUND_ON_TOGGLE_KEY = "_soundOnToggle";
        /// <summary>
        /// With no stored key, sound starts on.
        /// </summary>
        private const int SOUND_ON_DEFAULT_VALUE = 1;
        private readonly BoolReactiveProperty _isSound;
        private readonly BoolReactiveProperty _isClosePage = new BoolReactiveProperty(false);
        private readonly SoundVolumeSettingModel _bgmViewModel;
        private readonly SoundVolumeSettingModel _seViewModel;
        private readonly SoundVolumeSettingModel _voiceViewModel;

        /// <summary>
        /// Runs once, on first use of the type. The three group names form the PlayerPrefs keys
        /// that each group model reads.
        /// </summary>
        static SettingViewModel()
        {
            Instance = new SettingViewModel(
                new SoundVolumeSettingModel("bgm"),
                new SoundVolumeSettingModel("se"),
                new SoundVolumeSettingModel("voice")
            );
        }

        public SettingViewModel(
            SoundVolumeSettingModel bgmViewModel,
            SoundVolumeSettingModel seViewModel,
            SoundVolumeSettingModel voiceViewModel
        )
        {
            // A stored 1 means on, and any other stored integer reads as off.
            _isSound = new BoolReactiveProperty(PlayerPrefs.GetInt(SOUND_ON_TOGGLE_KEY, SOUND_ON_DEFAULT_VALUE) == 1);
            // A reactive property emits its current value on subscribe, so the loaded value is
            // saved back and the master volume is applied during construction.
            _isSound.Subscribe(isOn =>
            {
                PlayerPrefs.SetInt(SOUND_ON_TOGGLE_KEY, isOn ? 1 : 0);
                SoundManager.GetInstance().MasterVolume = isOn ? 1.0f : 0.0f;
            });


            _bgmViewModel = bgmViewModel;
            // ChangeSoundVolume already multiplies the stored volume by the temporary factor. With
            // volume 0.8, factor 0.5 and the group on, BgmVolume becomes 0.4, and turning the
            // group off sends 0. DistinctUntilChanged drops repeated results, such as turning the
            // group off while the volume is already 0.
            _bgmViewModel.IsSoundOn()
                .CombineLatest(_bgmViewModel.ChangeSoundVolume(), (isOn, volume) => isOn ? volume : 0.0f)
                .DistinctUntilChanged()
                .Subscribe(volume =>
                    {
                        SoundManager.GetInstance().BgmVolume = volume;
                    }
                );

            _seViewModel = seViewModel;
            _seViewModel.IsSoundOn()
                .CombineLatest(_seViewModel.ChangeSoundVolume(), (isOn, volume) => isOn ? volume : 0.0f)
                .DistinctUntilChanged()
                .Subscribe(volume =>
                    {
                        // SE volume also drives the jingle volume.
                        SoundManager.GetInstance().SeVolume = volume;
                        SoundManager.GetInstance().JingleVolume = volume;
                    }
                );

            _voiceViewModel = voiceViewModel;
            _voiceViewModel.IsSoundOn()
                .CombineLatest(_voiceViewModel.ChangeSoundVolume(), (isOn, volume) => isOn ? volume : 0.0f)
                .DistinctUntilChanged()
                .Subscribe(volume =>
                    {
                        // Voice volume also drives both battle voice channels.
                        SoundManager.GetInstance().VoiceVolume = volume;
                        SoundManager.GetInstance().BattleVoicePlayerVolume = volume;
                        SoundManager.GetInstance().BattleVoiceEnemyVolume = volume;
                    }
                );
        }

        public static SettingViewModel Instance { get; }

        public SoundVolumeSettingModel GetBgmViewModel()
        {
            return _bgmViewModel;
        }

        public SoundVolumeSettingModel GetSeViewModel()
        {
            return _seViewModel;
        }

        public SoundVolumeSettingModel GetVoiceViewModel()
        {
            return _voiceViewModel;
        }

        /// <summary>
        /// Writing the value saves it and updates the master volume through the constructor's
        /// subscription. Setting the same value again does not emit.
        /// </summary>
        public void SetIsSound(bool isSound)
        {
            _isSound.Value = isSound;
        }

        public bool GetIsSound()
        {
            return _isSound.Value;
        }

        public bool GetBgmIsSoundOn()
        {
            return _bgmViewModel.GetIsSoundOn();
        }

        /// <summary>
        /// Returns the stored slider volume, not the value sent to SoundManager, which also depends
        /// on the on flag and the temporary factor.
        /// </summary>
        public float GetBgmVolume()
        {
            return _bgmViewModel.GetSoundVolume();
        }

        public bool GetSeIsSoundOn()
        {
            return _seViewModel.GetIsSoundOn();
        }

        public float GetSeVolume()
        {
            return _seViewModel.GetSoundVolume();
        }

        public bool GetVoiceIsSoundOn()
        {
            return _voiceViewModel.GetIsSoundOn();
        }

        public float GetVoiceVolume()
        {
            return _voiceViewModel.GetSoundVolume();
        }

        public IObservable<bool> BgmIsSoundOn()
        {
            return _bgmViewModel.IsSoundOn();
        }

        /// <summary>
        /// Emits the stored volume times the temporary factor, not the raw stored volume.
        /// </summary>
        public IObservable<float> ChangeBgmVolume()
        {
            return _bgmViewModel.ChangeSoundVolume();
        }

        public IObservable<bool> SeIsSoundOn()
        {
            return _seViewModel.IsSoundOn();
        }

        public IObservable<float> ChangeSeVolume()
        {
            return _seViewModel.ChangeSoundVolume();
        }

        public IObservable<bool> VoiceIsSoundOn()
        {
            return _voiceViewModel.IsSoundOn();
        }

        public IObservable<float> ChangeVoiceVolume()
        {
            return _voiceViewModel.ChangeSoundVolume();
        }

        public IObservable<bool> IsClosePage()
        {
            return _isClosePage;
        }


        /// <summary>
        /// Emits the current master flag on subscribe, then each change.
        /// </summary>
        public IObservable<bool> OnChangeIsSound()
        {
            return _isSound;
        }
    }
}
