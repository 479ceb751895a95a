// Stand-in for the platform's browser payment bridge (a WebGL jslib plug-in). No payment service can be reached
// here, so, as a billing stand-in, every payment answers unpaid: declined, with no payment id.
using UniRx;
using UnityEngine.Purchasing;

public class WebGLTorvatraPostPaymentParameter
{
    public string sku_id;
    public int price;
    public int count;
    public string description;
    public string name;
    public string image_url;
}

public class WebGLTorvatraPaymentResult
{
    private readonly string _skuId;

    public WebGLTorvatraPaymentResult(string skuId)
    {
        _skuId = skuId;
    }

    public string Data
    {
        get { return null; }
    }

    public bool IsSuccess()
    {
        return false;
    }

    public PurchaseFailureReason GetFailureReason()
    {
        return PurchaseFailureReason.PaymentDeclined;
    }

    public string GetFailureMessage()
    {
        return "unpaid: no payment service for " + _skuId;
    }

    public string GetPaymentID()
    {
        return null;
    }
}

public class WebGLTorvatraPaymentApi
{
    public static readonly WebGLTorvatraPaymentApi Instance = new WebGLTorvatraPaymentApi();

    public IObservable<WebGLTorvatraPaymentResult> PostPayment(WebGLTorvatraPostPaymentParameter parameter)
    {
        return Observable.Return(new WebGLTorvatraPaymentResult(parameter.sku_id));
    }
}
