/*
 * Carries a list of banner view models and the gacha ID they belong to, both set once in the
 * constructor and read-only afterwards.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Interfaces.Notice;

namespace UI.Scripts.PageViewModels.Gacha
{
    public class GachaBannerScrollViewModel : IGachaBannerScrollViewModel
    {
        public List<IEventBannarViewModel> GachaBannerList { get; }
        public int GachaID { get; }
        public GachaBannerScrollViewModel(List<IEventBannarViewModel> gachaBannerList, int gachaID)
        {
            GachaBannerList = gachaBannerList;
            GachaID = gachaID;
        }
    }
}
