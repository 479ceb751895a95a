/*
 * Picks the payment component for the running platform and caches it, so the platform is read only
 * on the first successful call and later calls return the same object. Each case hands back that
 * component's own singleton. A platform outside the five listed cases throws
 * UnexpectedDirectiveException; nothing is cached then, so every later call reads the platform and
 * throws again.
 */
using Program.Scripts.Components;
using Program.Scripts.Components.Payment;
using Program.Scripts.Exceptions;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Components.Payment {
public class PaymentComponentFactory
{
    private static IPaymentComponent _instance;

    public static IPaymentComponent Make()
    {
        if (_instance != null)
        {
            return _instance;
        }

        switch (ConfigProvider.Platform.GetPlatformType())
        {
        case PlatformType.Editor:
            _instance = EditorPaymentComponent.GetInstance();
            break;
        case PlatformType.TORVATRAWeb:
            _instance = TorvatraPcPaymentComponent.GetInstance();
            break;
        case PlatformType.TORVATRANative:
            _instance = TorvatraAndroidPaymentComponent.GetInstance();
            break;
        case PlatformType.GooglePlay:
            _instance = GooglePlayPaymentComponent.GetInstance();
            break;
        case PlatformType.AppStore:
            _instance = AppStorePaymentComponent.GetInstance();
            break;
        default:
            throw new UnexpectedDirectiveException("想定されていないプラットフォームが指定されました");
        }

        return _instance;
    }
}
}
