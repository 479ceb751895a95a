namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ギルド管理タブ
    /// </summary>
    public enum GuildAdminTab {

        /// <summary>
        /// メンバー管理
        /// </summary>
        Member,

        /// <summary>
        /// 加入申請管理
        /// </summary>
        JoinRequest,

        /// <summary>
        /// スカウト送信管理
        /// </summary>
        Scout,
    }
}
