/*
 * Holds only a resource ID for a reward item thumbnail; it cannot be touched, and its click and
 * long-press handlers do nothing.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Episode
{
    public class EpisodeItemRewardThumbnailViewModel : ICommonItemThumbnailViewModel
    {
        public EpisodeItemRewardThumbnailViewModel(string resourceID)
        {
            ResourceID = resourceID;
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
