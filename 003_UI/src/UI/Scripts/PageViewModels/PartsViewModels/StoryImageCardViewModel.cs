/*
 * Holds the title, image resource ID and visibility of a story image card; the values are set once
 * and the card is visible by default.
 */
using UI.Scripts.Interfaces.Parts;
using Object = UnityEngine.Object;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class StoryImageCardViewModel : IStoryImageCardViewModel
    {
        public StoryImageCardViewModel(string title, string resourceID, bool isVisible = true)
        {
            Title = title;
            ResourceID = resourceID;
            IsVisible = isVisible;
        }

        public bool IsVisible { get; private set; }

        public string ResourceID { get; private set; }

        public string Title { get; private set; }
    }
}
