/*
 * Holds the data for the completion reward popup: the quest's chapter, caption and difficulty, the
 * reward name and amount, and one thumbnail view model. Three constructor overloads take a
 * character, equipment or item thumbnail, and each sets GoodsType to match. GoodsType therefore
 * tells which thumbnail property is filled, and the other two stay null.
 */
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UI.Scripts.Interfaces.Equipment;

namespace UI.Scripts.PageViewModels.Battle
{
    /// <summary>
    /// 獲得報酬ポップアップ
    /// </summary>
    public class CompleteRewardPopupViewModel : ICompleteRewardPopupViewModel
    {
        /// <summary>
        /// A bare null thumbnail argument converts to all three interface types, so the call is
        /// ambiguous and does not compile without a cast that picks the overload.
        /// </summary>
        public CompleteRewardPopupViewModel(
            string questCaption,
            int aquiredAmount,
            string rewardName,
            ICommonCharacterThumbnailViewModel charaThumbanilViewModel,
            int chapter,
            string diffculty)
        {
            QuestCaption = questCaption;
            AquiredAmount = aquiredAmount;
            RewardName = rewardName;
            // Character overload; views should choose the thumbnail property by GoodsType, because
            // only CharaThumbanilViewModel is set here.
            GoodsType = GoodsType.Character;
            CharaThumbanilViewModel = charaThumbanilViewModel;
            Chapter = chapter;
            Difficulty = diffculty;
        }

        public CompleteRewardPopupViewModel(
            string questCaption,
            int aquiredAmount,
            string rewardName,
            ICommonEquipmentThumbnailViewModel equipThumbnailViewModel,
            int chapter,
            string diffculty)
        {
            QuestCaption = questCaption;
            AquiredAmount = aquiredAmount;
            RewardName = rewardName;
            // Equipment overload; only EquipThumbnailViewModel is set, and the other two
            // thumbnails remain null.
            GoodsType = GoodsType.Equipment;
            EquipThumbnailViewModel = equipThumbnailViewModel;
            Chapter = chapter;
            Difficulty = diffculty;
        }

        public CompleteRewardPopupViewModel(
            string questCaption,
            int aquiredAmount,
            string rewardName,
            ICommonItemThumbnailViewModel itemThumbnailViewModel,
            int chapter,
            string diffculty)
        {
            QuestCaption = questCaption;
            AquiredAmount = aquiredAmount;
            RewardName = rewardName;
            // Item overload; only ItemThumbnailViewModel is set.
            GoodsType = GoodsType.Item;
            ItemThumbnailViewModel = itemThumbnailViewModel;
            Chapter = chapter;
            Difficulty = diffculty;
        }

        public int Chapter { get; private set; }

        public string QuestCaption { get; private set; }

        public string Difficulty { get; private set; }

        public int AquiredAmount { get; private set; }

        public string RewardName { get; private set; }

        /// <summary>
        /// Set only by the constructors and always matches the filled thumbnail; for example, the
        /// equipment overload gives GoodsType.Equipment with the character and item thumbnails
        /// null.
        /// </summary>
        public GoodsType GoodsType { get; private set; }

        public ICommonCharacterThumbnailViewModel CharaThumbanilViewModel { get; private set; }

        public ICommonEquipmentThumbnailViewModel EquipThumbnailViewModel { get; private set; }

        public ICommonItemThumbnailViewModel ItemThumbnailViewModel { get; private set; }
    }
}
