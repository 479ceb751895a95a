using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// エンハンサーセルタイプ列挙
    /// </summary>
    public enum EnhancerCellType {

        /// <summary>
        /// スタート
        /// </summary>
        [Display(Name = "スタート")]
        Start = 1,

        /// <summary>
        /// ロック
        /// </summary>
        [Display(Name = "ロック")]
        Lock = 2,

        /// <summary>
        /// 攻撃力
        /// </summary>
        [Display(Name = "攻撃力")]
        Attack = 3,

        /// <summary>
        /// 防御力
        /// </summary>
        [Display(Name = "防御力")]
        Deffence = 4,

        /// <summary>
        /// スピード
        /// </summary>
        [Display(Name = "スピード")]
        Agility = 5,

        /// <summary>
        /// HP
        /// </summary>
        [Display(Name = "最大HP")]
        MaxHp = 6,

        /// <summary>
        /// クリティカルヒット率
        /// </summary>
        [Display(Name = "クリティカル率")]
        CriticalRate = 7,

        /// <summary>
        /// ブロック率
        /// </summary>
        [Display(Name = "ブロック率")]
        BlockRate = 8,

        /// <summary>
        /// クリティカルダメージ
        /// </summary>
        [Display(Name = "クリティカルダメージ")]
        CriticalDamage = 9,

        /// <summary>
        /// 突発攻撃率
        /// </summary>
        [Display(Name = "突発攻撃率")]
        OutbreakRate = 10,

        /// <summary>
        /// 追加攻撃率
        /// </summary>
        [Display(Name = "追加攻撃率")]
        AdditionalRate = 11,

        /// <summary>
        /// 反撃率
        /// </summary>
        [Display(Name = "反撃率")]
        CounterRate = 12,

        /// <summary>
        /// 弱体化耐性
        /// </summary>
        [Display(Name = "弱体化耐性")]
        WeakResist = 13,

        /// <summary>
        /// 弱体化成功率
        /// </summary>
        [Display(Name = "弱体化成功率")]
        WeakeningRate = 14,

        /// <summary>
        /// OAゲージ上昇量
        /// </summary>
        [Display(Name = "OAゲージ上昇量")]
        OaGageRising = 15,

        /// <summary>
        /// APレベル
        /// </summary>
        [Display(Name = "最大AP")]
        MaxAP = 16,

        /// <summary>
        /// OAレベル
        /// </summary>
        [Display(Name = "OAレベル")]
        OaLevel = 17,
    }
}
