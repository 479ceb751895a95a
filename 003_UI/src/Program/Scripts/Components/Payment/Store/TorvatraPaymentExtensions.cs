/*
 * Turns a TORVATRA payment into the JSON receipt that TorvatraAndroidStore hands to Unity IAP on
 * success. ToJson encodes the dictionary from ToDict with MiniJson. ToDict copies each payment
 * field under its own name and nests each payment item as a dictionary of its own.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication.TellMeDomain;
using TORVATRA.Unity;
using Program.Scripts.Components.Payment;
using Program.Scripts.Domains.FunctionBlockade;
using UI.Scripts.Common.Popup;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UniRx;
using Program.Scripts.Domains.Shop;

namespace Program.Scripts.Components.Payment.Store {
public static class TorvatraPaymentExtensions
{
    public static string ToJson(this TORVATRA.Unity.Payment payment)
    {
        return UnityEngine.Purchasing.MiniJson.JsonEncode(payment.ToDict());
    }

    public static Dictionary<string, object> ToDict(this TORVATRA.Unity.Payment payment)
    {
        // A missing ordered or executed time becomes a null entry, and a present one is written as
        // date plus 24-hour time to the second. paymentItems becomes a list, so MiniJson writes it
        // as a JSON array.
        var dict = new Dictionary<string, object>()
        {
            { "paymentId", payment.paymentId },
            { "appId", payment.appId },
            { "userId", payment.userId },
            { "status", payment.status },
            { "callbackUrl", payment.callbackUrl },
            { "finishPageUrl", payment.finishPageUrl },
            { "transactionUrl", payment.transactionUrl },
            { "message", payment.message },
            { "paymentItems", payment.paymentItems.Select(x => x.ToDict()).ToList() },
            { "orderedTime", payment.orderedTime?.ToString("yyyy-MM-dd HH:mm:ss") },
            { "executedTime", payment.executedTime?.ToString("yyyy-MM-dd HH:mm:ss") },
        };
        return dict;
    }

    public static Dictionary<string, object> ToDict(this TORVATRA.Unity.PaymentItem paymentItem)
    {
        // Keys match the item's field names, so the item part of the receipt JSON mirrors the SDK
        // item.
        var dict = new Dictionary<string, object>()
        {
            { "itemId", paymentItem.itemId },
            { "itemName", paymentItem.itemName },
            { "unitPrice", paymentItem.unitPrice },
            { "quantity", paymentItem.quantity },
            { "imageUrl", paymentItem.imageUrl },
            { "description", paymentItem.description },
        };
        return dict;
    }
}
}
