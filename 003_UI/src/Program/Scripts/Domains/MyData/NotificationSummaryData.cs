/*
 * Keeps the latest notification summary in a reactive property and exposes it as a stream without
 * nulls. RefreshNotificationSummary fetches a summary and stores it once its returned observable
 * is subscribed.
 */
using Program.Scripts.Components.NotificationSummary;
using Program.Scripts.Domains.NotificationSummary;
using UniRx;

namespace Program.Scripts.Domains.MyData
{
    public class NotificationSummaryData
    {
        private static NotificationSummaryData _instance = new NotificationSummaryData();
        public static NotificationSummaryData Instance => _instance;
        private ReactiveProperty<NotificationSummary.NotificationSummary> _notificationSummary =
            new ReactiveProperty<NotificationSummary.NotificationSummary>();

        /// <summary>
        /// The property starts as null, and the filter keeps new subscribers from seeing that empty
        /// start. After a refresh, a new subscriber receives the stored summary right away.
        /// </summary>
        public IObservable<NotificationSummary.NotificationSummary> NotificationSummary =>
            _notificationSummary.Where(notification => notification != null);
        
        public NotificationSummaryData()
        {

        }

        public IObservable<Unit> RefreshNotificationSummary()
        {
            return NotificationSummaryComponent.Instance.Get().Do(
                notificationSummary =>
                {
                    _notificationSummary.Value = notificationSummary;
                }).AsUnitObservable();
        }
    }
}
