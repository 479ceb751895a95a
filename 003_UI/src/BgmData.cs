using UnityEngine;
using UnityEngine.Assertions;
using UI.Scripts.Bgm;

/// <summary>
/// BGMのデータ
/// </summary>
public class BgmData
{
    /// <summary>
    /// 音源
    /// </summary>
    public readonly AudioClip AudioClip;

    /// <summary>
    /// ループ設定
    /// </summary>
    public readonly LoopSetting LoopSetting;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public BgmData(AudioClip audioClip)
    {
        // With only a clip, all points are zero, so IsIntoroLoop returns false.
        AudioClip = audioClip;
        LoopSetting = new LoopSetting();
        LoopSetting.Normalize(audioClip);
    }
    
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public BgmData(BgmLoopSetting bgmLoopSetting)
    {
        AudioClip = bgmLoopSetting.AudioClip;
        LoopSetting = new LoopSetting(bgmLoopSetting);
        // Normalize keeps the asset's values within the clip length.
        LoopSetting.Normalize(AudioClip);
    }
}
