namespace UI.Scripts.UIEnum {

    /// <summary>
    /// バトル: PVP 後の遷移タイプ
    /// </summary>
    public enum BattlePvpAfterTransitionType {

        /// <summary>
        /// フレンドメイン
        /// </summary>
        FriendMain,

        /// <summary>
        /// フレンド検索
        /// </summary>
        FriendSearch,

        /// <summary>
        /// フレンド申請
        /// </summary>
        FriendRequest,

        /// <summary>
        /// フレンド承認
        /// </summary>
        FriendApproval,

        /// <summary>
        /// マイギルドメンバー一覧
        /// </summary>
        MyGuild,

        /// <summary>
        /// ギルド情報
        /// </summary>
        GuildInfo,

        /// <summary>
        /// ギルドメイン
        /// </summary>
        GuildMain,

        /// <summary>
        /// アリーナメイン
        /// </summary>
        ArenaMain,

        /// <summary>
        /// チャット
        /// </summary>
        Chat,
    }
}
