/*
 * Single-method contract returning a UniRx observable of a NotificationSummary.
 */
using UniRx;

namespace Program.Scripts.Domains.NotificationSummary
{
    public interface INotificationSummaryRepository
    {
        IObservable<NotificationSummary> GetNotificationSummary();
    }
}
