using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.LoginBonus
{
    public interface IBonusData
    {
        /// <summary>
        /// 受け取ったログインボーナスの種類
        /// </summary>
        LoginBonusRewardType LoginBonusRewardType  { get; }
        
        /// <summary>
        /// 受け取ったログインボーナスの数量
        /// </summary>
        int Amount { get; }
        
        /// <summary>
        /// ページを跨いだ先でのログインボーナスの順番 
        /// </summary>
        int OrderNumber { get; }
        
        /// <summary>
        /// ログインボーナスを受け取ったかどうか
        /// </summary>
        bool IsAcquired { get; }
        
        /// <summary>
        /// 注目アイテムかどうか
        /// </summary>
        bool IsFeatured { get; }
    }
}
