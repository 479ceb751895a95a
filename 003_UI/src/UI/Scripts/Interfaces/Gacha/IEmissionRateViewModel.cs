/*
 * Two images for a gacha emission-rate view: the rate image and the banner.
 */
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IEmissionRateViewModel
    {
        IImageViewModel EmissionRateImage { get; }
        IImageViewModel BannerResourceImage { get; }
    }
}
