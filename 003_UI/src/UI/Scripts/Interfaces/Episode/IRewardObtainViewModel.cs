/*
 * Describes a reward: an item thumbnail view model, a name and an integer count.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Episode
{
    public interface IRewardObtainViewModel
    {
        ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
        string Name { get; }
        int Count { get; }
    }
}
