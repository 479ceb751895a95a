/*
 * Detail of one notice: a URL to open, its title view model and its body text.
 */
namespace UI.Scripts.Interfaces.Infomation
{
    public interface IInformationDetailViewModel
    {
        string OpenUrl { get; }
        IInformationTitleViewModel TitleViewModel { get; }
        string DetailText { get; }
    }
}
