/*
 * Default popup formatter that returns each text from its config unchanged. Subclasses override
 * any of the four virtual getters to rewrite a title, body or button label. Both button getters
 * return the Text of whatever config they are given.
 */
namespace UI.Scripts.Interfaces.Popup.CommonPopup
{
    public abstract class CommonPopupFormatterBase : ICommonPopupFormatter
    {
        public virtual string GetTitleText(PopupConfigs config)
        {
            return config.TitleText;
        }

        public virtual string GetBodyText(PopupConfigs config)
        {
            return config.BodyText;
        }

        public virtual string GetButtonText1(PopupButtonConfig config)
        {
            return config.Text;
        }
        
        public virtual string GetButtonText2(PopupButtonConfig config)
        {
            return config.Text;
        }
    }
}
