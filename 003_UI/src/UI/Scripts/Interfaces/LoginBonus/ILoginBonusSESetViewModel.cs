/*
 * Maps each login bonus sound-effect kind to the Unity AudioClip played for it.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UnityEngine;

namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusSESetViewModel
    {
        Dictionary<LoginBonusSEKind, AudioClip> SEAudioClipDictionary { get; }
    }
}
