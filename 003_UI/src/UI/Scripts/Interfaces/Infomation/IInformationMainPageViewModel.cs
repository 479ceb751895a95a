/*
 * The notice main page: visual items, a gacha banner scroll, and the list of notice titles.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Gacha;

namespace UI.Scripts.Interfaces.Infomation
{
    public interface IInformationMainPageViewModel
    {
        List<IInformationVisualViewModel> VisualViewModelList { get; }
        IGachaBannerScrollViewModel BannerScrollViewModel { get; }
        List<IInformationTitleViewModel> TitleViewModelList { get; }
    }
}
