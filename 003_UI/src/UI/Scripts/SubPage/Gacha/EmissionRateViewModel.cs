/*
 * Holds the two image view models that EmissionRateView binds, built once from a rate resource ID
 * and a banner resource ID.
 */
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Parts;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.SubPage.Gacha {
    public class EmissionRateViewModel : IEmissionRateViewModel {
        public EmissionRateViewModel(string resourceID,string bannerResourceID){
            // Both IDs are wrapped the same way, with true as the second argument.
            EmissionRateImage = new ImageViewModel (resourceID, true);
            BannerResourceImage = new ImageViewModel (bannerResourceID, true);
        }
        public IImageViewModel EmissionRateImage {
            get;
        }
        public IImageViewModel BannerResourceImage {
            get;
        }
    }
}
