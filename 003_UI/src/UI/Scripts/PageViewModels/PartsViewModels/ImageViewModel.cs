/*
 * Holds the resource ID of an image and whether it is shown; images are visible unless the caller
 * passes false.
 */
using UniRx;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class ImageViewModel : IImageViewModel
    {
        public ImageViewModel(string resourceID, bool isVisible = true)
        {
            ResourceID = resourceID;
            IsVisible = isVisible;
        }

        public bool IsVisible { get; private set; }
        public string ResourceID { get; private set; }
    }
}
