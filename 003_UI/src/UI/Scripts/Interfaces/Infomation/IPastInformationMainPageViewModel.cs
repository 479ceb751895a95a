/*
 * A page that lists only the titles of past notices.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Infomation
{
    public interface IPastInformationMainPageViewModel
    {
        List<IInformationTitleViewModel> TitleViewModelList { get; }
    }
}
