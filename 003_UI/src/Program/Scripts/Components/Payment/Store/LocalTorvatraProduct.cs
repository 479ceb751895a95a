/*
 * Holds the payment ID and store item ID of a purchased product. FromObject reads them from a
 * parsed JSON dictionary under the keys "pid" and "sid". ToDict writes them back under the same
 * keys.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Program.Scripts.Components.Payment.Store
{
    /// <summary>
    /// ローカル保存場所に保存された商品の情報。
    /// 商品が購入できたかの証明書の役割を持つ。
    /// </summary>
    public class LocalTorvatraProduct
    {
        public LocalTorvatraProduct(string paymentID, string storeItemID)
        {
            this.PaymentID = paymentID;
            this.StoreItemID = storeItemID;
        }

        public string PaymentID { get; private set; }
        public string StoreItemID { get; private set; }

        /// <summary>
        /// Jsonオブジェクトを商品データに変換します。
        /// </summary>
        /// <returns>変換後の商品データ</returns>
        public static LocalTorvatraProduct FromObject(object jsonObject)
        {
            // Any input that is not a Dictionary<string, object>, including null, yields null
            // rather than an exception.
            var dict = jsonObject as Dictionary<string, object>;
            if (dict == null)
            {
                return null;
            }

            object paymentID;
            object storeItemID;
            // Both keys must be present, and a missing one returns null. The string casts throw
            // InvalidCastException when a value exists but is not a string, while a null value
            // becomes a null property.
            if (dict.TryGetValue("pid", out paymentID) && dict.TryGetValue("sid", out storeItemID))
            {
                return new LocalTorvatraProduct((string)paymentID, (string)storeItemID);
            }
            return null;
        }

        /// <summary>
        /// Dictionary<string, string>に変換します。
        /// </summary>
        public Dictionary<string, string> ToDict()
        {
            // Uses the same "sid" and "pid" keys that FromObject looks up, so a dictionary
            // carrying these entries can be read back into an equal product.
            return new Dictionary<string, string>()
            {
                { "sid", this.StoreItemID },
                { "pid", this.PaymentID },
            };
        }

    }
}
