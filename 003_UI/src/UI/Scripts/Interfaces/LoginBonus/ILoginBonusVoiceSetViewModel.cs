/*
 * Holds the login bonus voice as a single string.
 */
namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusVoiceSetViewModel
    {
        string LoginBonusVoice { get; }
    }
}
