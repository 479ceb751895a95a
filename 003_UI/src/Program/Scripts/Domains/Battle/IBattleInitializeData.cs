using System.Collections.Generic;
using Program.Scripts.Domains.Errors;
using UnityEngine;

namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// Data for starting a battle. Check IsSuccess first; on failure, Error carries the reason and
    /// the other members may not be usable.
    /// </summary>
    public interface IBattleInitializeData
    {
        /// <summary>
        /// バトルの開始に成功したら true
        /// 以下の場合は Error に情報が入ってる
        ///  - AP 不足
        ///  - DLC のエラー
        /// </summary>
        bool IsSuccess { get; }

        /// <summary>
        /// Set when IsSuccess is false, as in the cases listed above.
        /// </summary>
        Error Error { get; }

        /// <summary>
        /// 中断データ用のバトル ID
        /// </summary>
        ProgressID ProgressId { get; }

        /// <summary>
        /// バトルタイプ
        /// </summary>
        BattleType Type { get; }
        ulong BattleSeed { get; }

        /// <summary>
        /// コンティニューしたら, n / 5, n は int
        /// </summary>
        int ContinueCount { get; }

        List<IWave> Waves { get; }
        List<string> ResourceIdList { get; }
        BattleResultType ResultType { get; }
        AudioClip ContinueVoice { get; }
    }
}
