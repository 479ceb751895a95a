/*
 * Carries the title logo image resource ID for the login bonus page, fixed at construction.
 */
using UI.Scripts.Interfaces.LoginBonus;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusTitleLogoViewModel : ILoginBonusTitleLogoViewModel
    {
        public LoginBonusTitleLogoViewModel(string titleLogoImageResourceID)
        {
            TitleLogoImageResourceID = titleLogoImageResourceID;
        }
        
        public string TitleLogoImageResourceID { get; }
    }
}
