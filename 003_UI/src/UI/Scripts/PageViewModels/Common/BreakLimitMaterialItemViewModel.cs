/*
 * Item thumbnail that shows only an icon: the resource ID comes from the constructor, touches are
 * disabled, and both the click and long-press handlers do nothing.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Common
{
    public class BreakLimitMaterialItemViewModel : ICommonItemThumbnailViewModel
    {
        public BreakLimitMaterialItemViewModel(string iconID)
        {
            ResourceID = iconID;
        }

        public string ResourceID { get; }
        public bool IsTouchable => false;
        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }
    }
}
