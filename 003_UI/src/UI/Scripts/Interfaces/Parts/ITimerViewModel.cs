/*
 * Countdown timer: visibility, the UnixTime it ends at, and a Unit stream for expiry.
 */
using Program.Scripts.Utils;
using UniRx;

namespace UI.Scripts.Interfaces.Parts
{
    public interface ITimerViewModel
    {
        bool IsVisible { get; }
        UnixTime EndsAt { get; }
        IObservable<UniRx.Unit> OnExpired {get; }
    }
}
