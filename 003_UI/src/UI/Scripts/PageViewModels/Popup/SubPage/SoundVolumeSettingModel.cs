/*
 * Settings for one sound group: an on flag and a volume, both loaded from PlayerPrefs and written
 * back under keys built from the group name. It also keeps an unsaved temporary factor that starts
 * at 1 for each new instance. ChangeSoundVolume emits the stored volume times that factor, and the
 * on flag is applied separately.
 */
using UnityEngine;
using UniRx;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class SoundVolumeSettingModel
    {
        private const int IS_SOUND_ON_DEFAULT = 1;
        /// <summary>
        /// Used when no volume has been stored for the group.
        /// </summary>
        private const float SOUND_VOLUME_DEFAULT = 0.8f;
        private const float TEMPORARY_SOUND_VOLUME_DEFAULT = 1.0f;

        private readonly BoolReactiveProperty _isSoundOn;
        private readonly FloatReactiveProperty _soundVolume;
        private readonly FloatReactiveProperty _temporaryVolume;

        public SoundVolumeSettingModel(string soundGroupName)
        {
            // on/off
            var toggleKey = $"_{soundGroupName}ToggleView";
            // Any stored value other than 1 reads as off.
            _isSoundOn =
                new BoolReactiveProperty(PlayerPrefs.GetInt(toggleKey, IS_SOUND_ON_DEFAULT) == 1);
            // Subscribing emits the current value, so the loaded or default value is written back
            // at construction, and so is every later change.
            _isSoundOn.Subscribe(x =>
                {
                    PlayerPrefs.SetInt(toggleKey, x == true ? 1 : 0);
                }
            );

            // 音量
            var volumeKey = $"_{soundGroupName}View";
            _soundVolume =
                new FloatReactiveProperty(PlayerPrefs.GetFloat(volumeKey, SOUND_VOLUME_DEFAULT));
            _soundVolume.Subscribe(x =>
                {
                    PlayerPrefs.SetFloat(volumeKey, x);
                }
            );

            // 一時的なボリューム
            _temporaryVolume = new FloatReactiveProperty(TEMPORARY_SOUND_VOLUME_DEFAULT);
        }

        public bool GetIsSoundOn()
        {
            return _isSoundOn.Value;
        }

        public float GetSoundVolume()
        {
            return _soundVolume.Value;
        }

        /// <summary>
        /// Ignores the temporary factor. On with volume 0.8 gives 0.8, and off gives 0.
        /// </summary>
        public float GetRealVolume()
        {
            return _isSoundOn.Value ? _soundVolume.Value : 0f;
        }

        public float GetTemporarySoundVolume()
        {
            return _temporaryVolume.Value;
        }

        public void SetSoundVolume(float volume)
        {
            _soundVolume.Value = volume;
        }

        public void SetTemporarySoundVolume(float volume)
        {
            _temporaryVolume.Value = volume;
        }

        /// <summary>
        /// Sets the factor back to 1, so ChangeSoundVolume again emits the stored volume unchanged.
        /// </summary>
        public void ResetTemporarySoundVolue()
        {
            _temporaryVolume.Value = TEMPORARY_SOUND_VOLUME_DEFAULT;
        }

        public void SetIsSoundOn(bool isVolume)
        {
            _isSoundOn.Value = isVolume;
        }

        public IObservable<bool> IsSoundOn()
        {
            return _isSoundOn;
        }

        public IObservable<float> ChangeSoundVolume()
        {
            // Both properties hold values from the start, so this emits at once, and again on a
            // change to either. Volume 0.8 with factor 0.5 emits 0.4.
            return _soundVolume.CombineLatest(_temporaryVolume, (volume, temporaryVolume) =>
            {
                return volume * temporaryVolume;
            });
        }
    }
}
