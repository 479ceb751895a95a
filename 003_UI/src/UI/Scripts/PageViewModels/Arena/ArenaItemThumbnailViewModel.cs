/*
 * Wraps an icon ID as an item thumbnail that reports itself as not touchable, and whose click and
 * long-press handlers do nothing.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Arena
{
    public class ArenaItemThumbnailViewModel : ICommonItemThumbnailViewModel
    {
        public ArenaItemThumbnailViewModel(string iconID)
        {
            ResourceID = iconID;
        }

        public string ResourceID { get; private set; }

        public bool IsTouchable => false;

        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }
    }
}
