/*
 * Holds one instance, created when the type initializes, that fetches the notification summary
 * through a repository on the shared API client. Get forwards to that repository unchanged.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.NotificationSummary;
using UniRx;

namespace Program.Scripts.Components.NotificationSummary
{
    public class NotificationSummaryComponent
    {
        /// <summary>
        /// Set by the field initializer, so the API client is requested when this class is first
        /// used.
        /// </summary>
        private static NotificationSummaryComponent _instance =
            new NotificationSummaryComponent(new NotificationSummaryRepository(ApiClient.GetInstance()));

        private NotificationSummaryRepository _repository;

        private NotificationSummaryComponent(NotificationSummaryRepository repository)
        {
            _repository = repository;
        }

        public static NotificationSummaryComponent Instance
        {
            get { return _instance; }
        }

        public IObservable<Domains.NotificationSummary.NotificationSummary> Get()
        {
            return _repository.GetNotificationSummary();
        }
    }
}
