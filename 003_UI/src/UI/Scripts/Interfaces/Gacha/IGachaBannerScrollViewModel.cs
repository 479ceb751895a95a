/*
 * A gacha scroll's banner list, built from event banner view models, together with the gacha ID.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Notice;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IGachaBannerScrollViewModel
    {
        List<IEventBannarViewModel> GachaBannerList { get; }
        int GachaID { get; }
    }
}
