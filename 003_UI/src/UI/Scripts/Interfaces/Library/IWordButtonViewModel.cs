/*
 * A word button: its label, a seen flag as both value and stream, a voice flag, and a click
 * handler.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Library
{
    public interface IWordButtonViewModel
    {
        string NameText { get; }
        IObservable<bool> IsAlreadySeenAsObservable { get; }
        bool IsAlreadySeen { get; }
        bool HasVoice { get; }
        void OnClickWordButton();
    }
}
