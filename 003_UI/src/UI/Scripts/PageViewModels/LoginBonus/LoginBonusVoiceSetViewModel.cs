/*
 * Carries the login bonus voice value as a string, fixed at construction.
 */
using UI.Scripts.Interfaces.LoginBonus;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusVoiceSetViewModel : ILoginBonusVoiceSetViewModel
    {
        public LoginBonusVoiceSetViewModel(string loginBonusVoice)
        {
            LoginBonusVoice = loginBonusVoice;
        }
        public string LoginBonusVoice { get; }
    }
}
