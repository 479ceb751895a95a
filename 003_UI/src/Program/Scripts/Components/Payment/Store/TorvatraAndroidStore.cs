/*
 * Implements a Unity IAP store whose catalog and checkout come from the game server and the
 * TORVATRA SDK, not a platform store. RetrieveProducts builds the product list from the server
 * goods list after a TORVATRA product restore, and keeps that list for Purchase. A purchase checks
 * the payment blockade, posts a new payment and then opens the SDK payment view. Each outcome goes
 * back to Unity IAP through the callback saved in Initialize, which in turn drives Purchaser.
 * Initialize must run before the other methods, and RetrieveProducts must run before Purchase.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TORVATRA.Unity;
using Program.Scripts.Components.FunctionBlockade;
using Program.Scripts.Components.Payment;
using Program.Scripts.Components.Payment.Store;
using Program.Scripts.Exceptions;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Common.Popup;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UniRx;

namespace Program.Scripts.Components.Payment.Store {
/// <summary>
/// Unity IAP store for TORVATRA on Android. Products come from the server goods list, and checkout runs
/// in the TORVATRA web payment view.
/// </summary>
public class TorvatraAndroidStore: IStore
{
    /// <summary>
    /// Unity IAP's callback; every result of this store is reported through it.
    /// </summary>
    private IStoreCallback _callback;
    /// <summary>
    /// Goods from the last successful RetrieveProducts, null until then; Purchase looks products up
    /// in it by PaymentItemID.
    /// </summary>
    private IList<Goods> _paymentGoodsList;

    public void Initialize(IStoreCallback callback)
    {
        _callback = callback;
    }

    /// <summary>
    /// The products argument is not read, because the catalog comes from the goods list. Restore
    /// runs after the list arrives, and Select maps its result back to that list, so descriptions
    /// are built only once the restore emits.
    /// </summary>
    public void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products)
    {
        PaymentItemComponent.Instance.GetList()
        .SelectMany(list => TorvatraProductRepository.Instance().Restore().Select(_ => list))
        .Subscribe(goodsGroup => {
            _paymentGoodsList = goodsGroup.GoodsList;

            var descriptions = goodsGroup.GoodsList
                .Select(goods =>
                {
                    // Each product is priced in TORVATRA points. For a point value of 500, the
                    // price string is 500 followed by the points suffix, the localized price is
                    // 500 and the currency code is JPY.
                    var metadata = new ProductMetadata(goods.Currency.TORVATRAPoint.Value + "ポイント",
                                                       "TORVATRA_ANDROID",
                                                       goods.GoodsContents.Description,
                                                       "JPY",
                                                       goods.Currency.TORVATRAPoint.Value);
                    return new ProductDescription(goods.GoodsContents.PaymentItemID, metadata);
                })
                .ToList();
            _callback.OnProductsRetrieved(descriptions);
        }, ex => {
            Debug.LogError("ショップの課金アイテムの取得に失敗しました。取得中の例外：" + ex);
            // An error in either the list or the restore is reported as NoProductsAvailable, which
            // fails the store setup.
            _callback.OnSetupFailed(InitializationFailureReason.NoProductsAvailable);
        });
    }

    public void Purchase(ProductDefinition product, string developerPayload)
    {
        Goods paymentGoods;
        try
        {
            // First throws when no goods match the ID or when the list was never loaded, and both
            // cases become a ProductUnavailable failure.
            paymentGoods = _paymentGoodsList.First(goods => goods.GoodsContents.PaymentItemID == product.id);
        }
        catch (Exception)
        {
            _callback.OnPurchaseFailed(
                    new PurchaseFailureDescription(
                        product.id,
                        PurchaseFailureReason.ProductUnavailable,
                        "決済アイテムが見つかりません"));
            return;
        }

        // A payment blockade opens the shop blockade popup and fails the purchase with the same
        // reason and message as a missing item.
        GetFunctionBlockadeComponent.Instance
            .GetFunctionBlockadeList().Subscribe(info => {
                if (info.IsBlockPayment())
                {
                    BlockadeFunctionPopup.OpenFunctionBlockadePopupB(UI.Scripts.UIEnum.BlockadePopupType.Shop);
                    _callback.OnPurchaseFailed(
                            new PurchaseFailureDescription(
                                product.id,
                                PurchaseFailureReason.ProductUnavailable,
                                "決済アイテムが見つかりません"));
                    return;
                }

                BeginPurchase(paymentGoods);
            });
    }

    private void BeginPurchase(Goods paymentGoods)
    {
        var payment = MakePayment(paymentGoods);

        RestApiHelper.Request.PostPayment(payment, null)
        .Subscribe(newPaymentResult => {
            // Only status 201 counts as a created payment; any other status fails with
            // PurchasingUnavailable and puts the code in the message.
            if (newPaymentResult.statusCode != 201) {
                _callback.OnPurchaseFailed(
                        new PurchaseFailureDescription(
                            paymentGoods.GoodsContents.PaymentItemID,
                            PurchaseFailureReason.PurchasingUnavailable,
                            string.Format("DMMへの新規決済リクエストに失敗しました。ステータスコード：{0}",
                            newPaymentResult.statusCode)));
                return;
            }

            // The first entry of the response is the created payment, and its paymentId later
            // becomes the transaction ID.
            var torvatraPayment = newPaymentResult.GetFirstEntry();
            OpenPaymentView(torvatraPayment, paymentGoods);
        }, ex => {
            Debug.LogException(ex);
            _callback.OnPurchaseFailed(
                    new PurchaseFailureDescription(
                        paymentGoods.GoodsContents.PaymentItemID,
                        PurchaseFailureReason.PurchasingUnavailable,
                        "DMMへの新規決済リクエストに失敗しました。例外：" + ex));
            return;;
        });
    }

    /// <summary>
    /// One payment with a single item of quantity 1. Its price is the goods' TORVATRA point value, and
    /// the server settle and receive URLs are built from BaseUrl.
    /// </summary>
    private TORVATRA.Unity.Payment MakePayment(Goods goods)
    {
        var payment = new TORVATRA.Unity.Payment();
        // Both server URLs are built from BaseUrl: settle is sent as the callback URL and receive
        // as the finish page URL.
        payment.callbackUrl = Communication.TellMeDomain.DomainResolver.BaseUrl + "/payments/android/settle";
        payment.finishPageUrl = Communication.TellMeDomain.DomainResolver.BaseUrl + "/payments/android/receive";
        payment.message = goods.GoodsContents.Description;

        var paymentItem = new PaymentItem();
        paymentItem.itemId = goods.GoodsContents.PaymentItemID;
        paymentItem.itemName = goods.GoodsContents.Name;
        // With quantity 1 the charge is one unit price, the same point value used as the product's
        // price in RetrieveProducts.
        paymentItem.unitPrice = goods.Currency.TORVATRAPoint.Value;
        paymentItem.quantity = 1;
        paymentItem.imageUrl = goods.GoodsContents.PaymentItemImgUrl;
        paymentItem.description = goods.GoodsContents.Description;

        payment.paymentItems.Add(paymentItem);

        return payment;
    }

    private void OpenPaymentView(TORVATRA.Unity.Payment payment, Goods paymentGoods)
    {
        SdkPlugin.OpenPaymentViewAsObservable(payment)
        .Subscribe(result => {
            switch (result.kind)
            {
                // On success, the payment serialized as JSON becomes the receipt and paymentId
                // becomes the transaction ID; Unity IAP then calls Purchaser.ProcessPurchase.
                case WebViewEventKind.Succeeded:
                    var json = payment.ToJson();
                    _callback.OnPurchaseSucceeded(paymentGoods.GoodsContents.PaymentItemID, json, payment.paymentId);
                    break;
                case WebViewEventKind.Failed:
                    _callback.OnPurchaseFailed(
                            new PurchaseFailureDescription(
                                paymentGoods.GoodsContents.PaymentItemID,
                                PurchaseFailureReason.PurchasingUnavailable,
                                string.Format("DMM決済に失敗しました。メッセージ：{0}", result.message)));
                    break;
                // A user cancel maps to UserCancelled. Any other result kind reports nothing to
                // Unity IAP.
                case WebViewEventKind.Cancelled:
                    _callback.OnPurchaseFailed(
                            new PurchaseFailureDescription(
                                paymentGoods.GoodsContents.PaymentItemID,
                                PurchaseFailureReason.UserCancelled,
                                string.Format("DMM決済をキャンセルしました。メッセージ：{0}", result.message)));
                    break;
            }
        }, ex => {
            // An error from the payment view observable fails the purchase as
            // PurchasingUnavailable.
            Debug.LogException(ex);
            _callback.OnPurchaseFailed(
                    new PurchaseFailureDescription(
                        paymentGoods.GoodsContents.PaymentItemID,
                        PurchaseFailureReason.PurchasingUnavailable,
                        "DMM決済に失敗しました。例外：" + ex));
        });
    }

    /// <summary>
    /// Unity IAP calls this when a transaction is finished, and this store takes no action then.
    /// </summary>
    public void FinishTransaction(ProductDefinition product, string transactionId)
    {
    }
}
}
