using UniRx;
using UnityEngine.Networking;

namespace Program.Scripts.Utils
{
    /// <summary>
    /// Every finished API request, for the Clockwork log reader to look up the server's record.
    /// </summary>
    public class ClockworkResultQueue
    {
        private static readonly ClockworkResultQueue _instance = new ClockworkResultQueue();

        private readonly Subject<UnityWebRequest> _onNew = new Subject<UnityWebRequest>();

        public static ClockworkResultQueue Instance
        {
            get { return _instance; }
        }

        public IObservable<UnityWebRequest> OnNew
        {
            get { return _onNew; }
        }

        public void Enqueue(UnityWebRequest request)
        {
            _onNew.OnNext(request);
        }
    }
}
