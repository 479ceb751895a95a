/*
 * Describes one purchased item (id, name, unit price, quantity, image URL and description) and
 * converts it both ways with the JSON-layer PaymentItem, whose price and quantity are nullable.
 */
using System;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// Dmm支払いアイテムクラス
    /// </summary>
    [System.Serializable]
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraPaymentItem
    {
        public TorvatraPaymentItem()
        {
        }

        /// <summary>
        /// Sets every field except ItemId, which stays null.
        /// </summary>
        public TorvatraPaymentItem(string name, int unitPrice, int quantity, string imageUrl, string description)
        {
            this.ItemName = name;
            this.UnitPrice = unitPrice;
            this.Quantity = quantity;
            this.ImageUrl = imageUrl;
            this.Description = description;
        }

        ///<summary>支払い識別名</summary>
        public string ItemId { get; set;}
        ///<summary>支払い商品名</summary>
        public string ItemName { get; set;}
        ///<summary>1個当たりの商品の単価</summary>
        public int UnitPrice { get; set;}
        ///<summary>商品の個数</summary>
        public int Quantity { get; set;}
        ///<summary>決済画面に表示する商品画像用のURL</summary>
        public string ImageUrl { get; set;}
        ///<summary>支払い商品の説明文</summary>
        public string Description { get; set;}

        /// <summary>
        /// PaymentItemをDmmPaymentItemに暗黙的に変換する。
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public static implicit operator TorvatraPaymentItem(PaymentItem other)
        {
            // A missing unitPrice or quantity becomes 0. For example, unitPrice null and quantity
            // 3 give UnitPrice 0 and Quantity 3. other must not be null.
            return new TorvatraPaymentItem
            {
                ItemId = other.itemId,
                ItemName = other.itemName,
                UnitPrice = other.unitPrice ?? 0,
                Quantity = other.quantity ?? 0,
                ImageUrl = other.imageUrl,
                Description = other.description,
            };
        }

        /// <summary>
        /// TorvatraPaymentItemをPaymentItemに変換する。
        /// </summary>
        /// <returns></returns>
        public PaymentItem Compat()
        {
            // The ints always fill the nullable fields, so a 0 that came from a missing price is
            // written back as 0, not as absent. No total price is computed here.
            return new PaymentItem
            {
                itemId = this.ItemId,
                itemName = this.ItemName,
                unitPrice = this.UnitPrice,
                quantity = this.Quantity,
                imageUrl = this.ImageUrl,
                description = this.Description,
            };
        }
    }
}
