/*
 * Lazily creates one shared loader wired to TorvatraProductHttp over ApiClient.GetInstance() and
 * forwards Restore to it.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders
{
    public class TorvatraProductLoader
    {
        private readonly ITorvatraProductHttp _http;

        private static TorvatraProductLoader _instance;
        /// <summary>
        /// The constructor is private, so GetInstance is the only way to obtain an instance.
        /// </summary>
        private TorvatraProductLoader(ITorvatraProductHttp http)
        {
            _http = http;
        }

        public static TorvatraProductLoader GetInstance()
        {
            // After the first call, the stored instance and its HTTP client are reused rather than
            // rebuilt.
            if (_instance != null) return _instance;

            _instance = new TorvatraProductLoader(new TorvatraProductHttp(ApiClient.GetInstance()));
            return _instance;
        }
        
        public IObservable<Unit> Restore()
        {
            return _http.Restore();
        }
    }
}
