namespace Program.Scripts.Components.Auth
{
    /// <summary>
    /// ユーザーの認証に関する状態列挙
    /// </summary>
    public enum AuthState
    {
        /// <summary>
        /// 未認証状態
        /// </summary>
        NotAuthenticated,
        /// <summary>
        /// 認証済み状態
        /// </summary>
        Authenticated,
        /// <summary>
        /// 認証失敗
        /// </summary>
        Failed,
        /// <summary>
        /// 認証成功したが、未登録状態
        /// </summary>
        NoRegisterdUser,
        /// <summary>
        /// 認証可能な状態でない
        /// </summary>
        ServiceUnAvailable
    }
}
