/*
 * Holds a countdown's end time as UnixTime, the stream raised on expiry and whether the timer is
 * shown; the caller supplies all of them.
 */
using Program.Scripts.Utils;
using UniRx;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class TimerViewModel : ITimerViewModel
    {
        public TimerViewModel(IObservable<Unit> onExpired, UnixTime endsAt, bool isVisible = true)
        {
            OnExpired = onExpired;
            EndsAt = endsAt;
            IsVisible = isVisible;
        }

        public bool IsVisible { get; private set; }
        public UnixTime EndsAt { get; private set; }
        public IObservable<Unit> OnExpired { get; private set; }
    }
}
