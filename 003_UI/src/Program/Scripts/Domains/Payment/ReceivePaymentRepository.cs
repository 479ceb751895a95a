/*
 * Sends a completed store purchase to the server through a receive-payment client chosen for the
 * running platform. GetInstance picks the client once, from the configured platform type, and
 * caches the repository, so later calls keep that choice. Receive then passes the Unity IAP
 * Product straight to the loader.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Exceptions;
using Program.Scripts.Infrastructures.Http.Payment;
using Program.Scripts.Infrastructures.Loaders.Payment;
using UniRx;
using UnityEngine.Purchasing;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Payment
{
    public class ReceivePaymentRepository
    {
        private static ReceivePaymentRepository _instance;
        private readonly ReceivePaymentLoader _loader;

        public ReceivePaymentRepository(ReceivePaymentLoader loader)
        {
            _loader = loader;
        }

        public static ReceivePaymentRepository GetInstance()
        {
            if (_instance != null) return _instance;

            var apiClient = ApiClient.GetInstance();
            IReceivePaymentHttp receivePaymentHttp;
            // GooglePlay, AppStore, the two TORVATRA variants and the editor each get their own
            // client, and the editor uses FakeReceivePaymentHttp.
            var platformType = ConfigProvider.Platform.GetPlatformType();
            switch (platformType)
            {
                case PlatformType.GooglePlay:
                    receivePaymentHttp = new GooglePlayReceivePaymentHttp(apiClient);
                    break;
                case PlatformType.AppStore:
                    receivePaymentHttp = new AppStoreReceivePaymentHttp(apiClient);
                    break;
                case PlatformType.TORVATRAWeb:
                    receivePaymentHttp = new TorvatraPcReceivePaymentHttp(apiClient);
                    break;
                case PlatformType.TORVATRANative:
                    receivePaymentHttp = new TorvatraAndroidReceivePaymentHttp(apiClient);
                    break;
                case PlatformType.Editor:
                    receivePaymentHttp = new FakeReceivePaymentHttp(apiClient);
                    break;
                default:
                    // Throwing here leaves _instance null, so a later GetInstance call runs the
                    // platform check again.
                    throw new UnexpectedDirectiveException($"処理の定義されていないプラットフォームが指定されました。 platformType = {platformType}");
            }
            _instance = new ReceivePaymentRepository(new ReceivePaymentLoader(receivePaymentHttp));
            return _instance;
        }

        /// <summary>
        /// The result carries a success flag, a code and a message.
        /// </summary>
        public IObservable<ReceivePaymentResult> Receive(Product purchasedProduct)
        {
            return _loader.Receive(purchasedProduct);
        }
    }
}
