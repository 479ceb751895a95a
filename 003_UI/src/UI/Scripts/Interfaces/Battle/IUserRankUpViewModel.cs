namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Animation values for user rank.
    /// </summary>
    public interface IUserRankUpViewModel
    {
        /// <summary>
        /// プレイヤーランク
        /// </summary>
        int Rank { get; }

        /// <summary>
        /// ユーザーランクの最大数
        /// </summary>
        int MaxLevel { get; }

        /// <summary>
        /// 戦闘前の経験値
        /// </summary>
        long BeforeExp { get; }

        /// <summary>
        /// 戦闘後の経験値
        /// </summary>
        long AfterExp { get; }

        /// <summary>
        /// 戦闘後の限界経験値
        /// </summary>
        int AfterMaxAP { get; }

        /// <summary>
        /// ユーザーランクが上がるのに必要な経験値の上限値
        /// </summary>
        long MaxExp { get; }
        
        /// <summary>
        /// ランクアップしているか
        /// </summary>
        bool IsRankUp { get; }

        /// <summary>
        /// アニメーション時間
        /// </summary>
        float AnimeTime { get; }
    }
}
