using Program.Scripts.Domains.Equipment;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.LoginBonus
{
    /// <summary>
    /// 装備ボーナス取得情報
    /// </summary>
    public class EquipBonusData : IBonusData
    {
        /// <summary>
        /// All derived getters read this master record on demand; a null record fails only when a
        /// getter is called.
        /// </summary>
        private readonly MasterData _equipData;

        /// <summary>
        /// The material flag comes from the master attribute, so it follows the master data, not
        /// the reward type passed in.
        /// </summary>
        public bool IsMaterial => _equipData.Attribute.IsMaterialItem;

        /// <summary>
        /// 今回付与の装備データID
        /// </summary>
        public int EquipmentID => _equipData.Id;

        /// <summary>
        /// 画像ID
        /// </summary>
        public string ResourceID => _equipData.ResourceID.Value;

        /// <summary>
        /// 装備種別
        /// </summary>
        public EquipType EquipType => _equipData.Attribute.EquipType;

        /// <summary>
        /// 星数
        /// </summary>
        public int Grade => _equipData.Grade;

        /// <summary>
        /// 名前
        /// </summary>
        public string Name => _equipData.Name;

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
        /// ログインボーナス取得装備情報
        /// </summary>
        /// <param name="equipData"></param>
        /// <param name="loginBonusRewardType"></param>
        /// <param name="amount"></param>
        /// <param name="orderNumber"></param>
        /// <param name="isAcquired"></param>
        public EquipBonusData(
            MasterData equipData,
            LoginBonusRewardType loginBonusRewardType,
            int amount,
            int orderNumber,
            bool isAcquired,
            bool isFeatured)
        {
            // Holds a reference to the master record rather than a copy.
            _equipData          = equipData;
            // The reward type and the remaining values are taken as given, with no check against
            // the equipment data.
            LoginBonusRewardType = loginBonusRewardType;
            Amount              = amount;
            OrderNumber         = orderNumber;
            IsAcquired          = isAcquired;
            IsFeatured          = isFeatured;
        }
    }
}
