/*
 * Holds the data that limits what a user may buy: an optional birthday and this month's billing
 * amount; IsBirthDayUnknown reports when the birthday is missing.
 */
using System;

namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// ユーザが購入できる商品の制限を表現するクラス
    /// </summary>
    public class UserShopInfomation
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserShopInfomation(System.DateTime? birthdayTime, int amount)
        {
            BirthdayTime = birthdayTime;
            CurrentMonthBillingAmount = amount;
        }

        /// <summary>
        /// 誕生日
        /// </summary>
        public System.DateTime? BirthdayTime { get; }

        /// <summary>
        /// 課金額(当月の年齢別上限額内に制限した課金額を表示)
        /// </summary>
        public int CurrentMonthBillingAmount { get; }

        /// <summary>
        /// 誕生日が未設定かどうか
        /// </summary>
        public bool IsBirthDayUnknown()
        {
            // True only when no birthday was supplied (null), false for any date.
            return !BirthdayTime.HasValue;
        }
    }
}
