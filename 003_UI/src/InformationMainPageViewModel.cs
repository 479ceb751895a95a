/*
 * Carries the information main page's content as three references fixed at construction: the
 * visual entries, the gacha banner scroll and the title entries.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Interfaces.Infomation;

public class InformationMainPageViewModel : IInformationMainPageViewModel
{
    /// <summary>
    /// Both lists are kept by reference, so later changes made by the caller show through these
    /// properties.
    /// </summary>
    public InformationMainPageViewModel(List<IInformationVisualViewModel> visualViewModelList, IGachaBannerScrollViewModel bannerScrollViewModel, List<IInformationTitleViewModel> titleViewModelList)
    {
        this.VisualViewModelList  = visualViewModelList;
        this.BannerScrollViewModel = bannerScrollViewModel;
        this.TitleViewModelList   = titleViewModelList;
    }

    public List<IInformationVisualViewModel> VisualViewModelList { get; private set; }

    public IGachaBannerScrollViewModel BannerScrollViewModel { get; private set; }

    public List<IInformationTitleViewModel> TitleViewModelList { get; private set; }
}
