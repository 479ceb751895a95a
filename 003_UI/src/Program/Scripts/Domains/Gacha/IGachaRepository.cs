using System.Collections.Generic;
using Program.Scripts.Domains.GachaCategory;
using UniRx;

namespace Program.Scripts.Domains.Gacha
{
    public interface IGachaRepository
    {
        IObservable<List<GachaCategory.GachaCategory>> GetGachaList();

        IObservable<ReceivedGachaResult> BuyGacha(int gachaID);
    }

    /// <summary>
    /// Success is 0 and Unknown is last (6), so a defaulted result reads as Success.
    /// </summary>
    public enum ReceivedGachaResultType
    {
        /// <summary>
        /// ガチャ購入成功
        /// </summary>
        Success = 0,

        /// <summary>
        /// 所持キャラ数上限
        /// </summary>
        CharacterOverLimit = 1,

        /// <summary>
        /// 所持装備品数上限
        /// </summary>
        EquipmentOverLimit = 2,

        /// <summary>
        /// ガチャ購入回数上限
        /// </summary>
        ConsumedTimesOverLimit = 3,

        /// <summary>
        /// 購入に必要な通貨が不足
        /// </summary>
        NotEnoughCurrency = 4,

        /// <summary>
        /// ガチャ開催終了
        /// </summary>
        ExpiredTime = 5,

        /// <summary>
        /// 通信失敗等
        /// </summary>
        Unknown = 6

    }
}
