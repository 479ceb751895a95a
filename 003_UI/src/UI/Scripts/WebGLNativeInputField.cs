using UnityEngine.UI;

namespace UI.Scripts
{
    /// <summary>
    /// The text input of the game's forms. In a browser build the text is typed into a native
    /// input element; elsewhere it is the plain input field it derives from.
    /// </summary>
    public class WebGLNativeInputField : InputField
    {
    }
}
