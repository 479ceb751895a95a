/*
 * Currency kinds with explicit numbers. The first four run 0 to 3 and the rest run 26 to 30, so
 * values 4 to 25 are not named members.
 */
using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 通貨制御列挙
    /// </summary>
    public enum CurrencyType {

        /// <summary>
        /// Free = 0 is also default(CurrencyType), so an unset currency reads as free.
        /// </summary>
        [Display(Name = "なし")]
        Free = 0,//無料

        [Display(Name = "Gold")]
        Gold = 1,//GOLD貨

        [Display(Name = "サブ課金通貨")]
        SubCurrency = 2,//サブ課金通貨

        [Display(Name = "課金通貨")]
        MainCurrency = 3,//課金通貨

        [Display(Name = "アリーナ戦貨")]
        ArenaPoint = 26, //アリーナ戦貨

        [Display(Name = "ギルド戦貨")]
        GuildPoint = 27, //ギルド戦貨

        [Display(Name = "現実のお金")]
        RealMoney = 28, //現実のお金

        [Display(Name = "DMMポイント")]
        TORVATRAPoint = 29, //DMMポイント

        [Display(Name = "交換アイテム")]
        TradeItem = 30, //交換アイテム
    }
}
