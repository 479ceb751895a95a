/*
 * Wraps the login bonus sound effect clips keyed by LoginBonusSEKind. The dictionary reference is
 * stored as given, so later changes the caller makes to it show through here.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.UIEnum;
using UnityEngine;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusSESetViewModel : ILoginBonusSESetViewModel
    {
        public LoginBonusSESetViewModel(Dictionary<LoginBonusSEKind, AudioClip> seAudioClipDictionary)
        {
            SEAudioClipDictionary = seAudioClipDictionary;
        }
        public Dictionary<LoginBonusSEKind, AudioClip> SEAudioClipDictionary { get; }
    }
}
