/*
 * Asset that maps hit-effect names to lists of sound file names. An unknown name logs a red
 * message and returns a new empty list; a known name returns the stored list itself, so any change
 * a caller makes alters the asset's data.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CommonHItEffectSoundListString : ScriptableObject
{
    [System.Serializable]
    public class HitEffectSound
    {
        public string HitEffectName; //保存対象としてのエフェクト名
        public List<string> Sounds;
    }

    public List<HitEffectSound> HitEffectSoundList;

    public List<string> GetFileNames(string hitEffectName)
    {

        var data = HitEffectSoundList.FirstOrDefault(x => x.HitEffectName == hitEffectName);
        if (data == null)
        {
            Debug.LogFormat("<color=red>{0}が見つかりません。</color>", hitEffectName);
            return new List<string>();
        }
        return data.Sounds;
    }
}
