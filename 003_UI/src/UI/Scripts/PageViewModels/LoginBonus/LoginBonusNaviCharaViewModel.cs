/*
 * Carries the NaviChara image resource ID for the login bonus page, fixed at construction.
 */
using UI.Scripts.Interfaces.LoginBonus;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusNaviCharaViewModel : ILoginBonusNaviCharaViewModel
    {
        public LoginBonusNaviCharaViewModel(string naviCharaImageResourceID)
        {
            NaviCharaImageResourceID = naviCharaImageResourceID;
        }
        
        public string NaviCharaImageResourceID { get; }
    }
}
