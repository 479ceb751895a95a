/*
 * Formatter that keeps all of CommonPopupFormatterBase's behaviour unchanged.
 */
using UI.Scripts.Interfaces.Popup.CommonPopup;

namespace UI.Scripts.Popup.CommonPopup
{
    public class DefaultFormatter : CommonPopupFormatterBase{ }
}
