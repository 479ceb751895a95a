using UnityEngine;
using Program.Scripts.Utils;
using UI.Scripts.Sound;

namespace UI.Scripts.UIEnum
{
    /// <summary>
    /// Implicit values 0 to 6 line up in order with JingleType's login-bonus entries 40 to 46, e.g.
    /// CompleteMarkIn 3 and LoginBonusComplete 43.
    /// </summary>
    public enum LoginBonusSEKind
    {

        /// <summary>
        /// タイトルインコンプリート(ログボ準備中)の表示）
        /// </summary>
        TitleInComplete,

        /// <summary>
        /// 本日分ログインボーナスタイトルイン(本日のログインボーナス一覧）
        /// </summary>
        TodayLoginBonusIn,

        /// <summary>
        /// 「獲得済」スタンプイン
        /// (本日のログインボーナス一覧: 報酬内容ページ表示での各スタンプ「獲得済」I/F表示 ※SE再生回数分）
        /// </summary>
        AcquiredStampIn,

        /// <summary>
        /// 「完」スタンプインイン
        /// (累計ログインボーナス一覧: 報酬内容ページ表示での「完」マーク表示）
        /// </summary>
        CompleteMarkIn,

        /// <summary>
        /// 新シートお知らせイン(累計ログインボーナス一覧: 報酬内容ページ表示での「新しいログインボーナスシートが新登場！」I/F表示）
        /// </summary>
        NewSheetNoticeIn,

        /// <summary>
        /// タイトルインノーマル(ログボ受取）
        /// </summary>
        TitleInNormal,

        /// <summary>
        /// 次回ログインボーナスタイトルイン(次回ボーナス受取予約）
        /// </summary>
        NextLoginBonusIn,
    }
}
