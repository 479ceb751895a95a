namespace UI.Scripts.SubPage {

    /// <summary>
    /// 他人の情報ビュー フレンド状態
    /// </summary>
    public enum OtherUserFriendState {

        // フレンド申請
        FriendRequest,
        // フレンド解除
        FriendRemove,
        // フレンド申請取消
        FriendRequestCancel,
        // 申請許諾
        FriendApproval,
    }
}
