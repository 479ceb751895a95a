namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Profile for the PvP start screen.
    /// </summary>
    public interface IPvpBattleStartPlayerViewModel
    {
        /// <summary>
        /// ユーザーアイコンのリソース名
        /// </summary>
        string UserIconResourceID { get; }
        
        /// <summary>
        /// キャラクター画像のリソース名
        /// </summary>
        string CharacterResourceID { get; }

        /// <summary>
        /// ランキングのクラス
        /// </summary>
        int ArenaClassID { get; }

        /// <summary>
        /// 所属ギルド名
        /// </summary>
        string GuildName { get; }

        /// <summary>
        /// ユーザー名
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// 現在のランキングポイント
        /// </summary>
        int RankingPoint { get; }

        /// <summary>
        /// 称号名
        /// </summary>
        string CrownName { get; }

        /// <summary>
        /// キャラクター名
        /// </summary>
        string CharacterName { get; }
    }
}
