/*
 * Sets the battle's temporary BGM volume as the product of two faders. One is moved by battle
 * event keys over a frame count; the other dims while the option menu pauses the battle. Every
 * change of either fader pushes the product to the settings' BGM view model, and Dispose stops
 * this and restores the normal volume.
 */
using System;
using UnityEngine;
using UniRx;
using UI.Scripts.Utils;

namespace BattleStage.Scripts.Controller
{
    public class BattleBGMController : IDisposable
    {
        private const float FADE_TIME_ON_PAUSE = 1f;
        private const float VOLUME_DEFAULT = 1f;
        private const float FADE_DOWN_RATE = 0.5f;
        private readonly CompositeDisposable _subscriptions;
        private readonly Fader<float> _faderForEventKey;
        private readonly Fader<float> _faderForSubPage;

        public BattleBGMController(BattleOptionViewModel optionViewModel)
        {
            _subscriptions = new CompositeDisposable();
            _faderForEventKey = new Fader<float>(VOLUME_DEFAULT).AddTo(_subscriptions);
            _faderForSubPage = new Fader<float>(VOLUME_DEFAULT).AddTo(_subscriptions);

            // Example: an event fader at 1 and a pause fader faded to 0.5 give 0.5; an event key
            // fading to 0.3 while unpaused gives 0.3.
            Observable.CombineLatest(_faderForEventKey.Value, _faderForSubPage.Value, (eventVolume, subPageVolume) =>
            {
                return eventVolume * subPageVolume;
            }).Subscribe(x =>
            {
                UI.Scripts.PageViewModels.Popup.SubPage.SettingViewModel.Instance.GetBgmViewModel().SetTemporarySoundVolume(x);
            }).AddTo(_subscriptions);

            optionViewModel.IsPause.Subscribe(x =>
            {
                if (x)
                {
                    FadeDown();
                }
                else
                {
                    FadeUp();
                }
            }).AddTo(_subscriptions);
        }

        public void FadeDown()
        {
            // Dimming is skipped while an event key already holds the volume below 1.
            if (_faderForEventKey.Value.Value < VOLUME_DEFAULT) return;

            // Lerps the pause fader from its current value toward FADE_DOWN_RATE, 0.5.
            _faderForSubPage.Fade(VOLUME_DEFAULT, true, (t, fromVolume) =>
            {
                return Mathf.Lerp(fromVolume, FADE_DOWN_RATE, t);
            });
        }

        public void FadeUp()
        {
            _faderForSubPage.Fade(VOLUME_DEFAULT, true, (t, fromVolume) =>
            {
                return Mathf.Lerp(fromVolume, VOLUME_DEFAULT, t);
            });
        }

        public void FadeVolumeByEventKey(int frameCount, float toVolume)
        {
            _faderForEventKey.FadeByFrameCount(frameCount, false, (t, fromVolume) =>
            {
                return Mathf.Lerp(fromVolume, toVolume, t);
            });
        }

        public void ResetBGMVolume()
        {
            var bgm = UI.Scripts.PageViewModels.Popup.SubPage.SettingViewModel.Instance.GetBgmViewModel();
            bgm.ResetTemporarySoundVolue();
        }

        public void Dispose()
        {
            _subscriptions.Dispose();
            // The subscriptions are disposed first, so no later fader value overrides the restored
            // volume.
            ResetBGMVolume();
        }
    }
}
