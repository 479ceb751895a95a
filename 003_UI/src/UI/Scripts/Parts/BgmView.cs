/*
 * Plays a page's background music. It removes every non-digit from the given string and parses the
 * rest as the page number, so a string without digits throws. It then loads that page's clip and
 * plays it only if the loaded clip is not null.
 */
using System;
using System.Text.RegularExpressions;
using UI.Scripts.Common.AssetBundle;
using UnityEngine;
using UniRx;

namespace UI.Scripts.Parts
{
    public class BgmView : MonoBehaviour
    {
        public void Bind(string viewModel)
        {
            BgmSoundLoader.LoadPage(int.Parse(Regex.Replace(viewModel,@"[^\d]", String.Empty)))
                .Where(audioClip => !(audioClip == null))
                .Subscribe(SingletonMonoBehaviour<Sound.SoundPlayer>.Instance.PlayBgm)
                .AddTo(this);
        }
    }
}
