/*
 * Builds a support email for one of four inquiry kinds and opens it through a mailto URL. Each
 * public method formats a subject from the account ID and Unity's SystemInfo.operatingSystem, then
 * fills a body template whose labelled fields the user completes. It percent-encodes both and
 * calls Application.OpenURL. The methods share no state and return nothing, so they can be called
 * in any order.
 */
using UnityEngine;

namespace UI.Scripts.Common
{
    /// <summary>
    /// OS情報を確認しつつ、メール起動を行うためのクラス
    /// </summary>
    public static class OpenNewMail
    {
        #region const
        
        // メールアドレス
        private const string MAIL_ADRESS = "support@mail.example";  
        
        // お問い合わせ - 宝星石について件名
        private const string BILLING_CURRENCY_CONTACT_SUBJECT = "宝星石について：{0} ({1})";  
        // お問い合わせ - 宝星石について内容
        private const string BILLING_CURRENCY_BODY_FORMAT = "注文番号：{0}\n発生日時：\n購入日時：{1}月{2}日{3}時{4}分\n返信：\nアプリバージョン：{5}　ビルド番号：{6}\n※上記内容は変更しないでください※\n＜お問い合わせ内容＞\n\n";
        
        // お問い合わせ - 不具合報告件名
        private const string DEFECT_REPORT_CONTACT_SUBJECT = "不具合報告：{0} ({1})";
        // お問い合わせ - 不具合報告内容
        private const string DEFECT_REPORT_CONTACT_BODY_FORMAT = "注文番号：\n発生日時：{1}月{2}日{3}時頃\n購入日時：\n返信：{0}\nアプリバージョン：{4}　ビルド番号：{5}\n※上記内容は変更しないでください※\n＜お問い合わせ内容＞\n\n";
        
        // お問い合わせ - ご質問件名
        private const string QUESTION_CONTACT_SUBJECT = "ご質問：{0} ({1})";
        // お問い合わせ - ご質問内容
        private const string QUESTION_CONTACT_BODY_FORMAT = "注文番号：\n発生日時：\n購入日時：\n返信：{0}\nアプリバージョン：{1}　ビルド番号：{2}\n※上記内容は変更しないでください※\n＜お問い合わせ内容＞\n\n";
        
        // お問い合わせ - ご意見／ご要望件名
        private const string OPINION_DEMAND_CONTACT_SUBJECT = "ご意見／ご要望：{0} ({1})";
        // お問い合わせ - ご意見／ご要望内容
        private const string OPINION_DEMAND_CONTACT_BODY_FORMAT = "注文番号：\n発生日時：\n購入日時：\n返信：\nアプリバージョン：{0}　ビルド番号：{1}\n※上記内容は変更しないでください※\n＜お問い合わせ内容＞\n";
        
        #endregion
        
        #region method
        
        /// <summary>
        /// お問い合わせ（宝星石について）
        /// </summary>
        /// <param name="accountID">アカウントID</param>
        /// <param name="orderNumber">注文番号</param>
        /// <param name="selectMonth">選択月</param>
        /// <param name="selectDay">選択日</param>
        /// <param name="selectHour">選択時</param>
        /// <param name="selectMinute">選択分</param>
        /// <param name="appVersion">アプリバージョン</param>
        /// <param name="buildNumber">ビルド番号</param>
        public static void BillingCurrencyContactMail(int accountID, string orderNumber, int selectMonth, int selectDay,
                                                      int selectHour, int selectMinute, string appVersion, string buildNumber)
        {
            // In the subject, {0} takes the account ID and {1} the operating system text Unity
            // reports, so account 123 gives a subject ending in 123 followed by the OS text in
            // parentheses.
            var subject = string.Format(BILLING_CURRENCY_CONTACT_SUBJECT, accountID, SystemInfo.operatingSystem);
            // The arguments must follow the template order: order number {0}, month {1}, day {2},
            // hour {3}, minute {4}, app version {5}, build number {6}. Numbers are not padded, so
            // minute 5 renders as 5, not 05.
            var body = string.Format(BILLING_CURRENCY_BODY_FORMAT, orderNumber, selectMonth, selectDay, selectHour, selectMinute, appVersion, buildNumber);

            // EscapeDataString percent-encodes the Japanese text, spaces, ampersands and line
            // breaks (\n becomes %0A), so the whole subject and body stay inside one query
            // parameter each. The address is appended unescaped.
            Application.OpenURL("mailto:" + MAIL_ADRESS +
                                "?subject=" + System.Uri.EscapeDataString(subject) +
                                "&body=" + System.Uri.EscapeDataString(body));
        }
        
        /// <summary>
        /// お問い合わせ（不具合の報告）
        /// </summary>
        /// <param name="accountID">アカウントID</param>
        /// <param name="selectedReplay">返信文</param>
        /// <param name="selectMonth">選択月</param>
        /// <param name="selectDay">選択日</param>
        /// <param name="selectHour">選択時</param>
        /// <param name="appVersion">アプリバージョン</param>
        /// <param name="buildNumber">ビルド番号</param>
        public static void DefectReportContactMail(int accountID, string selectedReplay, int selectMonth, int selectDay,
                                                      int selectHour, string appVersion, string buildNumber)
        {
            // Same subject pattern as the billing mail, with a different label in front.
            var subject = string.Format(DEFECT_REPORT_CONTACT_SUBJECT, accountID, SystemInfo.operatingSystem);
            // Here selectedReplay fills {0}, the reply field, and the occurrence date takes month
            // {1}, day {2} and hour {3}. There is no minute argument, and the order number and
            // purchase date stay blank.
            var body = string.Format(DEFECT_REPORT_CONTACT_BODY_FORMAT, selectedReplay, selectMonth, selectDay, selectHour, appVersion, buildNumber);

            // Same mailto construction as in BillingCurrencyContactMail.
            Application.OpenURL("mailto:" + MAIL_ADRESS +
                                "?subject=" + System.Uri.EscapeDataString(subject) +
                                "&body=" + System.Uri.EscapeDataString(body));
        }
        
        /// <summary>
        /// お問い合わせ（ご質問）
        /// </summary>
        /// <param name="accountID">アカウントID</param>
        /// <param name="selectedReplay">返信文</param>
        /// <param name="appVersion">アプリバージョン</param>
        /// <param name="buildNumber">ビルド番号</param>
        public static void QuestionContactMail(int accountID, string selectedReplay, string appVersion, string buildNumber)
        {
            var subject = string.Format(QUESTION_CONTACT_SUBJECT, accountID, SystemInfo.operatingSystem);
            // Only the reply {0}, app version {1} and build number {2} are filled; every other
            // labelled field is left empty for the user.
            var body = string.Format(QUESTION_CONTACT_BODY_FORMAT, selectedReplay, appVersion, buildNumber);

            Application.OpenURL("mailto:" + MAIL_ADRESS +
                                "?subject=" + System.Uri.EscapeDataString(subject) +
                                "&body=" + System.Uri.EscapeDataString(body));
        }
        
        /// <summary>
        /// お問い合わせ（ご意見・ご要望）
        /// </summary>
        /// <param name="accountID">アカウントID</param>
        /// <param name="appVersion">アプリバージョン</param>
        /// <param name="buildNumber">ビルド番号</param>
        public static void OpinionDemandContactMail(int accountID, string appVersion, string buildNumber)
        {
            var subject = string.Format(OPINION_DEMAND_CONTACT_SUBJECT, accountID, SystemInfo.operatingSystem);
            // Only the version {0} and build {1} are filled. Unlike the other three bodies, this
            // template ends with a single line break after the inquiry heading.
            var body = string.Format(OPINION_DEMAND_CONTACT_BODY_FORMAT, appVersion, buildNumber);

            Application.OpenURL("mailto:" + MAIL_ADRESS +
                                "?subject=" + System.Uri.EscapeDataString(subject) +
                                "&body=" + System.Uri.EscapeDataString(body));
        }
        
        #endregion
    }
}
