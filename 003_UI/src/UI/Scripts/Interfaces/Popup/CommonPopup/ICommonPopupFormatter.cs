/*
 * Builds popup texts: title and body from PopupConfigs, and each of the two button labels from a
 * PopupButtonConfig.
 */
namespace UI.Scripts.Interfaces.Popup.CommonPopup
{
    public interface ICommonPopupFormatter
    {
        string GetTitleText(PopupConfigs config);
        string GetBodyText(PopupConfigs config);
        string GetButtonText1(PopupButtonConfig config);
        string GetButtonText2(PopupButtonConfig config);
    }
}
