/*
 * Page enter hook, plus whether the start animation plays.
 */
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.Interfaces.Top
{
    public interface ITitleInitialActivationViewModel
    {
        IPageEnterViewModel OnPageEnter{ get; }
        bool PlayStartAnimation { get; }
    }
}
