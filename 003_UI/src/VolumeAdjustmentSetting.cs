using UnityEngine;

/// <summary>
/// サウンドの音量調整を設定
/// </summary>
[System.Serializable]
public class VolumeAdjustmentSetting : ScriptableObject
{
    #region variables

    /// <summary>
    /// BGMの音量調整
    /// </summary>
    [SerializeField, Range(0.1f, 1.0f)]
    public float _bgmVolumeRate = 0.7f;

    /// <summary>
    /// SEの音量調整
    /// </summary>
    [SerializeField, Range(0.1f, 1.0f)]
    public float _seVolumeRate = 1.0f;

    /// <summary>
    /// ボイスの音量調整
    /// </summary>
    [SerializeField, Range(0.1f, 1.0f)]
    public float _voiceVolumeRate = 1.0f;

    /// <summary>
    /// アンビエンスの音量調整
    /// </summary>
    [SerializeField, Range(0.1f, 1.0f)]
    public float _ambienceVolumeRate = 1.0f;

    /// <summary>
    /// ジングルの音量調整
    /// </summary>
    [SerializeField, Range(0.1f, 1.0f)]
    public float _jingleVolumeRate = 1.0f;

    /// <summary>
    /// バトルボイスの音量調整
    /// </summary>
    [SerializeField, Range(0.1f, 1.0f)]
    public float _battleVoiceVolumeRate = 1.0f;

    #endregion
}
