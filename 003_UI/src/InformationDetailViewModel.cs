/*
 * Holds an announcement detail and its title view model for the information detail screen; the URL
 * to open comes straight from the detail, and the constructor logs it as a warning.
 */
using Program.Scripts.Domains.Announce;
using UI.Scripts.Interfaces.Infomation;

public class InformationDetailViewModel : IInformationDetailViewModel
{
    private AnnounceDetail _announceDetail;

    public InformationDetailViewModel(AnnounceDetail announceDetail, IInformationTitleViewModel titleViewModel)
    {
        _announceDetail            = announceDetail;
        this.TitleViewModel = titleViewModel;
        UnityEngine.Debug.LogWarning("AnnounceDetail url:" + _announceDetail.URL);
    }

    public IInformationTitleViewModel TitleViewModel { get; private set; }

    public string OpenUrl => _announceDetail.URL;

    public string DetailText => _announceDetail.URL;
}
