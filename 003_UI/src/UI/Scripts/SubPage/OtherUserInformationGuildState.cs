namespace UI.Scripts.SubPage {

    /// <summary>
    /// 他人の情報ビュー ギルドの状態
    /// </summary>
    public enum OtherUserInformationGuildState {
        // ギルドの所属もスカウトも未実装なら表示しない
        None, 

        // スカウトが送れる
        CanScout,

        // スカウトを送っている
        SentScout,

        // 加入申請を送っている
        ApproveRequestSubscription,

        // 自分と同じギルドへの所属済み
        AffiliationSameGuild,
    }
}
