namespace UI.Scripts.Page.LoginBonus
{
    /// <summary>
    /// Steps of the login bonus page in the order they are declared. The setup steps come first.
    /// Then come today's reward notice, the stamp, tomorrow's notice, the all-days completion and
    /// the new sheet, with page close last. Each display runs Initialize, then OpenAnimation, then
    /// NextWait. Some also have a CloseAnimation: today's notice and the completion have one, while
    /// the stamp, tomorrow's notice and the new sheet do not. Finished marks a normal end. Keep the
    /// order when adding states, in case code depends on it.
    /// </summary>
    public enum LoginBonusFlowState
    {
        /// <summary>
        /// UIパーツの初期化処理を行います。
        /// </summary>
        UIPartsInitialize,

        /// <summary>
        /// UIパーツのうち、リソースのロードが必要なものの、ロードが完了するのを待ちます。
        /// </summary>
        UIPartsResourceLoadCompletedWait,

        /// <summary>
        /// UIパーツのうち、表示適用を非同期で待つ必要のあるものの、表示の適用が完了するのを待ちます。
        /// </summary>
        UIPartsDisplayApplyingWait,

        /// <summary>
        /// ページ表示開始時の初期化処理を行います。
        /// </summary>
        PageShowingStartInitialize,

        /// <summary>
        /// ページ表示開始時のオープンアニメーションの再生を開始します。
        /// </summary>
        PageShowingStartOpenAnimation,

        /// <summary>
        /// ページ表示開始時の「次へ進む」ボタンが押下されるのを待ちます。
        /// </summary>
        PageShowingStartNextWait,

        /// <summary>
        /// 当日分ログインボーナスの報酬お知らせ表示の初期化処理を行います。
        /// </summary>
        TodayRewardNoticeInitialize,

        /// <summary>
        /// 当日分ログインボーナスの報酬お知らせ表示のオープンアニメーションの再生を開始します。
        /// </summary>
        TodayRewardNoticeOpenAnimation,

        /// <summary>
        /// 当日分ログインボーナスの報酬お知らせ表示の「次へ進む」ボタンが押下されるのを待ちます。
        /// </summary>
        TodayRewardNoticeNextWait,

        /// <summary>
        /// 当日分ログインボーナスの報酬お知らせ表示のクローズアニメーションの再生を開始します。
        /// </summary>
        TodayRewardNoticeCloseAnimation,

        /// <summary>
        /// 獲得したログインボーナスの報酬捺印の表示の初期化処理を行います。
        /// </summary>
        RewardAcquiredStampInitialize,

        /// <summary>
        /// 獲得したログインボーナスの報酬捺印の表示のオープンアニメーションの再生を開始します。
        /// </summary>
        RewardAcquiredStampOpenAnimation,

        /// <summary>
        /// 獲得したログインボーナスの報酬捺印の表示の「次へ進む」ボタンが押下されるのを待ちます。
        /// </summary>
        RewardAcquiredStampNextWait,

        /// <summary>
        /// 翌日ログインボーナスの報酬お知らせ表示の初期化処理を行います。
        /// </summary>
        NextRewardNoticeInitialize,

        /// <summary>
        /// 翌日ログインボーナスの報酬お知らせ表示のオープンアニメーションの再生を開始します。
        /// </summary>
        NextRewardNoticeOpenAnimation,

        /// <summary>
        /// 翌日ログインボーナスの報酬お知らせ表示の「次へ進む」ボタンが押下されるのを待ちます。
        /// </summary>
        NextRewardNoticeNextWait,

        /// <summary>
        /// ログインボーナスの全日程受け取り完了時の導きの表示（獲得日数の表示）の初期化処理を行います。
        /// </summary>
        CompleteDisplayInitialize,

        /// <summary>
        /// ログインボーナスの全日程受け取り完了時の導きの表示（獲得日数の表示）のオープンアニメーションの再生を開始します。
        /// </summary>
        CompleteDisplayOpenAnimation,

        /// <summary>
        /// ログインボーナスの全日程受け取り完了時の導きの表示（獲得日数の表示）の「次へ進む」ボタンが押下されるのを待ちます。
        /// </summary>
        CompleteDisplayNextWait,

        /// <summary>
        /// ログインボーナスの全日程受け取り完了時の導きの表示（獲得日数の表示）のクローズアニメーションの再生を開始します。
        /// </summary>
        CompleteDisplayCloseAnimation,

        /// <summary>
        /// ログインボーナスの全日程受け取り完了時の導きの表示（ログインボーナス開催の新機能実装の表示）の初期化処理を行います。
        /// </summary>
        NewSheetDisplayInitialize,

        /// <summary>
        /// ログインボーナスの全日程受け取り完了時の導きの表示（ログインボーナス開催の新機能実装の表示）のオープンアニメーションの再生を開始します。
        /// </summary>
        NewSheetDisplayOpenAnimation,

        /// <summary>
        /// ログインボーナスの全日程受け取り完了時の導きの表示（ログインボーナス開催の新機能実装の表示）の「次へ進む」ボタンが押下されるのを待ちます。
        /// </summary>
        NewSheetDisplayNextWait,

        /// <summary>
        /// ページ表示終了時の初期化処理を行います。
        /// </summary>
        PageShowingEndInitialize,

        /// <summary>
        /// ページ表示終了時のクローズアニメーションの再生を開始します。
        /// </summary>
        PageShowingEndCloseAnimation,

        /// <summary>
        /// 制御フローは正常に終了しました。
        /// </summary>
        Finished,
    }
}
