/*
 * A button that can also show an exclamation mark.
 */
namespace UI.Scripts.Interfaces.Parts
{
    public interface IButtonWithExclamationViewModel:IButtonViewModel
    {
        bool IsExclamationMarkVisible { get; }
    }
}
