using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Completion reward popup; only the thumbnail that matches GoodsType is used.
    /// </summary>
    public interface ICompleteRewardPopupViewModel
    {
        /// <summary>
        /// チャプタ
        /// </summary>
        int Chapter { get; }

        /// <summary>
        /// クエスト名
        /// </summary>
        string QuestCaption { get; }

        /// <summary>
        /// 難易度
        /// </summary>
        string Difficulty { get; }

        /// <summary>
        /// 報酬の獲得数
        /// </summary>
        int AquiredAmount { get; }

        /// <summary>
        /// 報酬の名前
        /// </summary>
        string RewardName { get; }

        /// <summary>
        /// 報酬の種類
        /// </summary>
        GoodsType GoodsType { get; }

        /// <summary>
        /// キャラクターのサムネイル
        /// </summary>
        ICommonCharacterThumbnailViewModel CharaThumbanilViewModel { get; }

        /// <summary>
        /// 装備のサムネイル
        /// </summary>
        ICommonEquipmentThumbnailViewModel EquipThumbnailViewModel { get; }

        /// <summary>
        /// 消費アイテムのサムネイル
        /// </summary>
        ICommonItemThumbnailViewModel ItemThumbnailViewModel { get; }
    }
}
