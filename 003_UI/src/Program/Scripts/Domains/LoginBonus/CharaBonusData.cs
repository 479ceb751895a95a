using Program.Scripts.Domains.Character;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.LoginBonus
{
    /// <summary>
    /// キャラボーナス取得情報
    /// </summary>
    public class CharaBonusData : IBonusData
    {
        /// <summary>
        /// Every member below reads through this reference, so a null character fails on first
        /// access, not in the constructor.
        /// </summary>
        private readonly global::Program.Scripts.Domains.Character.Character _charaData;

        /// <summary>
        /// Lets the view treat material-type characters apart from ordinary ones without checking
        /// the concrete bonus type.
        /// </summary>
        public bool IsMaterial => _charaData.IsMaterialType;

        /// <summary>
        /// 今回付与のキャラクターID
        /// </summary>
        public int CharacterID => _charaData.CharacterID.Value;

        /// <summary>
        /// 画像ID
        /// </summary>
        public string ResourceID => _charaData.ResourceID.ToResourceString();

        /// <summary>
        /// キャラクター種別
        /// </summary>
        public CharacterType CharacterType => _charaData.Spec.CharacterType;

        /// <summary>
        /// 星数
        /// </summary>
        public int Grade => _charaData.Spec.Grade.Value;

        /// <summary>
        /// 名前
        /// </summary>
        public string Name => _charaData.Name;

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
        /// ログインボーナス取得キャラクター情報
        /// </summary>
        /// <param name="charaData"></param>
        /// <param name="loginBonusRewardType"></param>
        /// <param name="amount"></param>
        /// <param name="orderNumber"></param>
        /// <param name="isAcquired"></param>
        /// <param name="isFeatured"></param>
        public CharaBonusData(
            Program.Scripts.Domains.Character.Character charaData,
            LoginBonusRewardType loginBonusRewardType,
            int amount,
            int orderNumber,
            bool isAcquired,
            bool isFeatured)
        {
            // Only the reference is stored; later changes to the character object show through
            // these getters.
            _charaData          = charaData;
            // The reward type is given by the caller and is not derived from the character, so the
            // two can disagree.
            LoginBonusRewardType = loginBonusRewardType;
            Amount              = amount;
            // The order number is stored as given; no range or uniqueness check is made here.
            OrderNumber         = orderNumber;
            IsAcquired          = isAcquired;
            IsFeatured          = isFeatured;
        }
    }
}
