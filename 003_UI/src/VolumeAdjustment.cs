/*
 * Maps a sound group ID to a volume multiplier from a VolumeAdjustmentSetting asset, loaded from
 * Resources on first use and cached in a static field.
 */
using UnityEngine;

/// <summary>
/// サウンドの音量調整クラス
/// </summary>
public class VolumeAdjustment
{
    private static VolumeAdjustmentSetting _assets;

    private static VolumeAdjustmentSetting Assets
    {
        get
        {
            if (_assets == null)
            {
                // The Resources path is the class name; if nothing loads, _assets stays null and
                // the load is tried again on the next access.
                _assets = Resources.Load<VolumeAdjustmentSetting>(nameof(VolumeAdjustmentSetting));
            }

            return _assets;
        }
    }

    /// <summary>
    /// 音量倍率を返す
    /// </summary>
    public static float GetVolumeRate(string sound_group_id)
    {
        switch (sound_group_id)
        {
            case "Ambience": return Assets._ambienceVolumeRate;
            case "BattleVoicePlayer": return Assets._battleVoiceVolumeRate;
            // Player and enemy battle voices share one rate.
            case "BattleVoiceEnemy": return Assets._battleVoiceVolumeRate;
            case "Bgm": return Assets._bgmVolumeRate;
            case "Jingle": return Assets._jingleVolumeRate;
            case "Se": return Assets._seVolumeRate;
            case "Voice": return Assets._voiceVolumeRate;
        }

        // Unknown or null IDs get 1.0, leaving volume unchanged.
        return 1.0f;
    }
}
