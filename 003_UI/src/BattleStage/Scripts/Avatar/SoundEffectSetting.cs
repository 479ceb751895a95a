/*
 * ScriptableObject listing, for each avatar animation type, the audio clips that its sound cues
 * index into.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleStage.Scripts.Avatar {
	public class SoundEffectSetting : ScriptableObject {
	    [Serializable]
        public class SoundEffect
	    {
            public AvatarAnimationType AnimationType;
            public List<AudioClip> Sounds = new List<AudioClip>();
        }

        public List<SoundEffect> SoundEffects;
    }
}
