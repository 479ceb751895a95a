using UI.Scripts.PageViewModels.Popup.SubPage;
using UnityEngine;
using Utage;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The sound settings as the settings popup (SettingView) changes them through the shared
    /// SettingViewModel: the sound follows at once, and the next start reads the saved values.
    /// </summary>
    [Collection("engine loop")]
    public class SettingsJobTests
    {
        [Fact]
        public void SoundSettingsApplyAndAreReadBackNextStart()
        {
            EngineLoop.Reset();
            // Every scene holds the sound manager the settings drive.
            var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
            var settings = SettingViewModel.Instance;
            var bgm = settings.GetBgmViewModel();
            var se = settings.GetSeViewModel();
            var volume = bgm.GetSoundVolume();
            var seOn = se.GetIsSoundOn();
            try
            {
                bgm.SetSoundVolume(0.3f);
                se.SetIsSoundOn(false);

                Assert.Equal(0.3f, sound.BgmVolume);
                Assert.Equal(0f, sound.SeVolume);
                // The next start builds its models from what was saved.
                Assert.Equal(0.3f, new SoundVolumeSettingModel("bgm").GetSoundVolume());
                Assert.False(new SoundVolumeSettingModel("se").GetIsSoundOn());
            }
            finally
            {
                bgm.SetSoundVolume(volume);
                se.SetIsSoundOn(seOn);
                EngineLoop.Reset();
            }
        }
    }
}
