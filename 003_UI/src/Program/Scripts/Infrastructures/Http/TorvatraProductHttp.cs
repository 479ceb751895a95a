/*
 * Asks the server to restore past purchases on platforms other than App Store and Google Play,
 * taking the store segment of the URL from the current platform.
 */
using Program.Scripts.Components.Communication;
using UniRx;
using ProtoUnit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Http
{
    public class TorvatraProductHttp : ITorvatraProductHttp
    {
        private const string API_FORMAT = "/payments/{0}/restore";
        
        private readonly IApiClient _client;

        public TorvatraProductHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }
        
        public IObservable<ProtoUnit> Restore()
        {
            if (ConfigProvider.Platform.IsAppStore() || 
                ConfigProvider.Platform.IsGooglePlay())
            {
                return Observable.ReturnUnit();
            }
            // Torvatra web builds use "pc" and every other remaining platform uses "android",
            // giving for example /payments/pc/restore.
            var store  = ConfigProvider.Platform.IsTorvatraWeb() ? "pc" : "android";
            var apiStr = string.Format(API_FORMAT, store);
            return _client.Post(apiStr)
                .AsUnitObservable();
        }
    }
}
