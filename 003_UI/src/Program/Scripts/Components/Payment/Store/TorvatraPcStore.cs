/*
 * Implements a Unity IAP IStore whose catalogue comes from the payment item list and whose
 * purchases go through WebGLTorvatraPaymentApi. Initialize must run first, because every result is
 * reported through the stored IStoreCallback. RetrieveProducts fetches the goods group, waits for
 * TorvatraProductRepository to restore, caches the goods and reports product descriptions.
 * Purchase searches that cache, so it depends on a successful retrieval having happened.
 * FinishTransaction does nothing, so a completed purchase needs no further store-side step.
 */
using System;
using System.Collections.ObjectModel;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using Program.Scripts.Domains.Shop;
using System.Linq;
using Program.Scripts.Components.Shop;
using System.Collections.Generic;
using Program.Scripts.Infrastructures.Loaders;
using UniRx;

namespace Program.Scripts.Components.Payment.Store
{
	/// <summary>
	/// DMMアプリで採用しているInAppPurchase用のStore
	/// DMMが用意するjslibと連携を行う。
	/// </summary>
    public class TorvatraPcStore : IStore
    {
        /// <summary>
        /// Assigned in Initialize and used by every later success or failure report.
        /// </summary>
        private IStoreCallback _callback;
        /// <summary>
        /// Holds the goods from the last successful RetrieveProducts and is null before that.
        /// Purchase matches product IDs against it.
        /// </summary>
        private IList<Goods> _paymentGoodsList;

	    public TorvatraPcStore()
        {
        }

        public void Initialize(IStoreCallback callback)
        {
            _callback = callback;
        }

        /// <summary>
        /// Product definitions passed in are not used; the catalogue is whatever the payment item
        /// list returns, restored through TorvatraProductRepository first.
        /// </summary>
        public void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products)
        {
            // SelectMany holds each fetched group until Restore emits, then passes the same group
            // on unchanged. An error from either the list fetch or the restore reaches the error
            // handler below as a setup failure.
            PaymentItemComponent.Instance.GetList()
                .SelectMany(list =>
                    {
                        return TorvatraProductRepository.Instance()
                        .Restore()
                        .Select(_ => list);
                    })
                .Subscribe(
                    goodsGroup =>
                    {
                        // Cached before the callback fires, so a purchase started from
                        // OnProductsRetrieved can already find its goods.
                        this._paymentGoodsList = goodsGroup.GoodsList;
                        var des = goodsGroup.GoodsList.Select(
                            goods =>
                            {
                                // Example: a TORVATRAPoint value of 500 gives the price string
                                // "500ポイント" and a localizedPrice of 500.
                                var storeInfo = new ProductMetadata(
                                    priceString: goods.Currency.TORVATRAPoint.Value.ToString() + "ポイント",
                                    title: "TORVATRA_PC",
                                    description: goods.GoodsContents.Description,
                                    currencyCode: "JPY",
                                    localizedPrice: (decimal)goods.Currency.TORVATRAPoint.Value);
                                // The payment item ID becomes the store-specific product ID, which
                                // Purchase later compares with product.id.
                                return new ProductDescription(goods.GoodsContents.PaymentItemID, storeInfo);
                            })
                            .ToList();

                        _callback.OnProductsRetrieved(des);
                    },
                    ex =>
                    {
                        Debug.LogError("ショップの課金アイテムの取得に失敗しました。取得中の例外：" + ex);
                        // Any failure while fetching or restoring is reported as
                        // NoProductsAvailable, whatever its real cause.
                        _callback.OnSetupFailed(InitializationFailureReason.NoProductsAvailable);
                    });
        }

        public void Purchase(ProductDefinition product, string developerPayload)
        {
            Goods paymentGoods;
            try
            {
                // First throws when no goods match, and a never-filled null list makes it throw
                // too. The catch turns both cases into a ProductUnavailable failure before any
                // payment request is sent.
                paymentGoods = _paymentGoodsList.First(goods => goods.GoodsContents.PaymentItemID == product.id);
            }
            catch (Exception)
            {
                _callback.OnPurchaseFailed(new PurchaseFailureDescription(product.id, PurchaseFailureReason.ProductUnavailable, "決済アイテムが見つかりません"));
                return;
            }

            var paymentRequestParams = this.MakePaymentItemParams(paymentGoods);
            // The request goes out only after the goods are found, and the lambdas below capture
            // paymentGoods for their reports.
            WebGLTorvatraPaymentApi.Instance.PostPayment(paymentRequestParams)
                .Subscribe(
                    result =>
                    {
                        Debug.Log("jslib PostPayment finished.");
                        // A completed call can still carry a failed result. Its own failure reason
                        // and message are passed straight to the callback.
                        if (!result.IsSuccess())
                        {
                            Debug.Log("jslib PostPayment failure.");
                            _callback.OnPurchaseFailed(new PurchaseFailureDescription(
                                paymentGoods.GoodsContents.PaymentItemID,
                                result.GetFailureReason(),
                                result.GetFailureMessage()));
                            return;
                        }
                        
                        Debug.Log("jslib PostPayment success.");
                        // The result's payment ID becomes the transaction ID, and result.Data is
                        // passed as the receipt.
                        var transactionId = result.GetPaymentID();
                        _callback.OnPurchaseSucceeded(paymentGoods.GoodsContents.PaymentItemID, result.Data, transactionId);
                    },
                    ex =>
                    {
                        // An exception from the request is reported as PurchasingUnavailable, with
                        // the exception text appended to the message.
                        Debug.LogException(ex);
                        this._callback.OnPurchaseFailed(new PurchaseFailureDescription(paymentGoods.GoodsContents.PaymentItemID, PurchaseFailureReason.PurchasingUnavailable, "DMMへの新規決済リクエストに失敗しました。例外：" + ex));
                    });
        
        }

        /// <summary>
        /// Builds a request for exactly one unit. The SKU is the same payment item ID used as the
        /// product ID, and the price is the goods' point value.
        /// </summary>
        private WebGLTorvatraPostPaymentParameter MakePaymentItemParams(Goods goods)
        {
            return new WebGLTorvatraPostPaymentParameter
            {
                sku_id = goods.GoodsContents.PaymentItemID,
                price = goods.Currency.TORVATRAPoint.Value,
                count = 1,
                description = goods.GoodsContents.Description,
                name = goods.GoodsContents.Name,
                image_url = goods.GoodsContents.PaymentItemImgUrl,
            };
        }
        
        public void FinishTransaction(ProductDefinition product, string transactionId)
        {
        }
    }
}
