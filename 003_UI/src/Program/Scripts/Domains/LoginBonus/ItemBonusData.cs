using Program.Scripts.Domains.Item;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.LoginBonus
{
    /// <summary>
    /// アイテムボーナス取得情報
    /// </summary>
    public class ItemBonusData : IBonusData
    {
        /// <summary>
        /// The resource ID and name are read from this item each time; a null item fails on first
        /// access.
        /// </summary>
        private readonly global::Program.Scripts.Domains.Item.Item _itemData;

        /// <summary>
        /// 画像ID
        /// </summary>
        public string ResourceID => _itemData.ResourceID;

        /// <summary>
        /// 名前
        /// </summary>
        public string Name => _itemData.Name;

        /// <summary>
        /// 報酬種別
        /// </summary>
        public LoginBonusRewardType LoginBonusRewardType { get; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Amount { get; }

        /// <summary>
        /// 順番
        /// </summary>
        public int OrderNumber { get; }

        /// <summary>
        /// 受取済かどうか
        /// </summary>
        public bool IsAcquired { get; }

        /// <summary>
        /// 注目報酬かどうか
        /// </summary>
        public bool IsFeatured { get; }

        /// <summary>
        /// ログインボーナス取得アイテム情報
        /// </summary>
        /// <param name="itemData"></param>
        /// <param name="loginBonusRewardType"></param>
        /// <param name="amount"></param>
        /// <param name="orderNumber"></param>
        /// <param name="isAcquired"></param>
        public ItemBonusData(
            global::Program.Scripts.Domains.Item.Item itemData,
            LoginBonusRewardType loginBonusRewardType,
            int amount,
            int orderNumber,
            bool isAcquired,
            bool isFeatured)
        {
            // Unlike the character and equipment variants, this class exposes no material flag or
            // grade.
            _itemData           = itemData;
            // The reward type, amount, order, acquired and featured values come from the caller
            // unchecked.
            LoginBonusRewardType = loginBonusRewardType;
            Amount              = amount;
            OrderNumber         = orderNumber;
            IsAcquired          = isAcquired;
            IsFeatured          = isFeatured;
        }
    }
}
