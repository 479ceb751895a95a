using System;

namespace BattleStage.Scripts.Domain.BattleUnit.Skill
{
    /// <summary>
    /// Obsolete; target choice is done by TargetSelector.
    /// </summary>
    [Obsolete("こんなEnumはいらねえ=>TargetSelecterClassを使用")]
    public enum TargetSpec
    {
        /// <summary>
        /// Members after SELF count on from 0, so inserting one shifts every later number.
        /// </summary>
        SELF = 0,               //スキル所持キャラ
        ENEMY_HATE_1,           //敵✕1　ヘイト
        ENEMY_HATE_2,           //敵✕2　ヘイト
        ENEMY_HATE_3,           //敵✕3　ヘイト
        ENEMY_HATE_4,           //敵✕4　ヘイト
        ENEMY_RANDOM_1,         //敵✕1　ランダム
        ENEMY_RANDOM_2,         //敵✕2　ランダム
        ENEMY_RANDOM_3,         //敵✕3　ランダム
        ENEMY_RANDOM_4,         //敵✕4　ランダム
        ENEMY_ALL,              //敵全体
        ALLY_RANDOM_1,          //味方✕1　ランダム
        ALLY_RANDOM_2,          //味方✕2　ランダム
        ALLY_RANDOM_3,          //味方✕3　ランダム
        ALLY_RANDOM_4,          //味方✕4　ランダム
        ALLY_ALL,               //味方全体
        /// <summary>
        /// ALLY_PARTY and ENEMY_PARTY are both whole-side targets, separate from ALLY_ALL and
        /// ENEMY_ALL.
        /// </summary>
        ALLY_PARTY,             //味方全体(partyのことでは無い)
        ENEMY_PARTY,             //敵全体(partyのことでは無い)
        ALL,                     //全員
        REFERENCE,               //キャストから情報取得だああ
    }
}
