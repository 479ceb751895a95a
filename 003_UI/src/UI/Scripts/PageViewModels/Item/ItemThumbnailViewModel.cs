/*
 * A minimal thumbnail view model that only carries a resource ID; it is not touchable, and its
 * click and long-press handlers are empty.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Item
{
    /// <summary>
    /// サムネイル ViewModel
    /// </summary>
    public class ItemThumbnailViewModel : ICommonItemThumbnailViewModel
    {
        public ItemThumbnailViewModel(string thumbnailId)
        {
            ResourceID = thumbnailId;
        }

        public string ResourceID { get; }
        
        // タッチ処理なし
        public bool IsTouchable => false;
        /// <summary>
        /// Returns the object itself, so it can be used wherever a nested thumbnail view model is
        /// read.
        /// </summary>
        public ICommonItemThumbnailViewModel ThumbnailViewModel => this;
        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }
    }
}
