/*
 * Holds one lazily created instance that passes greeting sends, receives and status reads to a
 * repository bound to the shared API client. Only the status read changes state here. It copies
 * the sent and received counts into two properties. These keep their values until the next status
 * read and stay 0 before the first one.
 */
using Program.Scripts.Components.Communication;
using UniRx;

namespace Program.Scripts.Domains.Friend.Greeting
{
    /// <summary>
    /// Sends and receives friend greetings; the counts are those of the last status read.
    /// </summary>
    public class GreetingCommand : IGreetingCommand
    {
        private static GreetingCommand _instance;

        private readonly IGreetingRepository _repository;

        private GreetingCommand(IGreetingRepository repository)
        {
            _repository = repository;
        }

        public static GreetingCommand GetInstance()
        {
            return _instance ?? (_instance = new GreetingCommand(new GreetingRepository(ApiClient.GetInstance())));
        }

        public int GetSendCount { get; private set; }

        public int GetReceiveCount { get; private set; }

        public IObservable<GreetingResult> SendGreeting(int[] friendIDs)
        {
            return _repository.SendGreeting(friendIDs);
        }

        public IObservable<GreetingResult> ReceiveGreeting(int[] friendIDs)
        {
            return _repository.ReceiveGreeting(friendIDs);
        }

        public IObservable<GreetingStatus> GetGreetingStatus()
        {
            // The counts are set only when the returned observable is subscribed and a status
            // arrives.
            return _repository.GetGreetingStatus().Do(status =>
            {
                GetSendCount = status.SendGreetingCount;
                GetReceiveCount = status.ReceivedGreetingCount;
            });
        }
    }
}
