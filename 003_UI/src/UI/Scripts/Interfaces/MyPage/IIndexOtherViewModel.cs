
/*
 * Click handlers for the my page "other" menu. There is one parameterless method per button, and
 * none returns a value.
 */
namespace UI.Scripts.Interfaces.MyPage
{
    public interface IIndexOtherViewModel
    {
        void OnClickHelp();
        void OnClickItem();
        void OnClickLibrary();
        void OnClickInquiry();
        void OnClickProfile();   
        void OnClickEpisodeReading();
        void OnClickConfig();
        void OnClickGameOption();
        void OnClickDataLinkage();
    }
}
