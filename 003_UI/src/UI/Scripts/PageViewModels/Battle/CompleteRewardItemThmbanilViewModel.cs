/*
 * Supplies the item thumbnail in the completion reward popup from an icon ID alone; it cannot be
 * touched, and its click and long-press handlers do nothing.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Battle
{
    /// <summary>
    /// 獲得報酬ポップアップのアイテムサムネイル
    /// </summary>
    public class CompleteRewardItemThmbanilViewModel : ICommonItemThumbnailViewModel
    {
        public CompleteRewardItemThmbanilViewModel(string iconId)
        {
            ResourceID = iconId;
        }

        public string ResourceID { get; private set; }

        public bool IsTouchable { get { return false; } }

        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }
    }
}
