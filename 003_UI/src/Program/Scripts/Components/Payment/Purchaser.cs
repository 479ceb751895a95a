/*
 * Wraps Unity IAP so callers can buy a consumable as an observable. Construction starts store
 * setup: the goods list supplies the product IDs, then UnityPurchasing.Initialize reports back
 * through OnInitialized. BuyProduct runs one purchase at a time and waits, through a coroutine
 * polling _isPurchasing, until ProcessPurchase or OnPurchaseFailed clears that flag. The
 * _exception field set by those callbacks then decides whether the stream completes or errors.
 * ProcessPurchase has the server grant the item and confirms the store transaction only when the
 * grant succeeds.
 */
using System;
using System.Collections;
using Program.Scripts.Components.FunctionBlockade;
using Program.Scripts.Components.Payment;
using Program.Scripts.Components.Payment.Store;
using Program.Scripts.Exceptions.Payment;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Common.Popup;
using UnityEngine;
using UnityEngine.Purchasing;
using UniRx;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Components.Payment {
public class Purchaser : IStoreListener
{
    public bool IsInitialized => _isInitialized;

    private static Purchaser _instance;
    private bool _isInitialized;
    /// <summary>
    /// True from the start of BuyProduct until a store callback or a failure path clears it; it is
    /// both the lock against a second purchase and the signal WaitForPurchaseFinished waits for.
    /// </summary>
    private bool _isPurchasing;
    /// <summary>
    /// Failure of the current purchase, or null; it is read once the wait ends to choose between
    /// success and error.
    /// </summary>
    private PurchaseFailedException _exception;
    private IStoreController _storeController;
    private IExtensionProvider _storeExtensionProvider;

    public Purchaser()
    {
        _isInitialized = false;
        _isPurchasing = false;
        _exception = null;
        // Setup begins here, so the first GetInstance call starts it, and it finishes
        // asynchronously.
        InitializePurchasing();
    }

    public static Purchaser GetInstance()
    {
        if (_instance != null)
        {
            return _instance;
        }
        _instance = new Purchaser();
        return _instance;
    }

    /// <summary>
    /// Coroutine that yields until OnInitialized has run, so it ends only after Unity IAP reports a
    /// successful setup.
    /// </summary>
    public static IEnumerator Initialize()
    {
        var purchaser = GetInstance();
        yield return new WaitUntil(() => purchaser.IsInitialized);
    }

    private void InitializePurchasing()
    {
        if (_isInitialized)
        {
            return;
        }

        var nativeModule = StandardPurchasingModule.Instance();
        // Only affects the fake store used in the Editor, setting the UI mode it presents for
        // purchases.
        nativeModule.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        var torvatraGamesModule = TorvatraGamesPurchasingModule.Instance();

        // The TORVATRA module comes first, so on TORVATRA platforms its store is registered ahead of the
        // standard stores.
        var builder = ConfigurationBuilder.Instance(torvatraGamesModule, nativeModule);

        // Only the first goods list emitted is used. Each goods with a non-empty PaymentItemID is
        // added as a consumable product, and Initialize is called only after that list arrives. If
        // fetching the list fails, the error is logged, Initialize is not called and IsInitialized
        // stays false.
        PaymentItemComponent.Instance.GetList()
            .First().Subscribe(group => {
                group.GoodsList.ForEach(goods => {
                        if (string.IsNullOrEmpty(goods.GoodsContents.PaymentItemID) == false)
                        {
                            builder.AddProduct(goods.GoodsContents.PaymentItemID, ProductType.Consumable);
                        }
                    });

                UnityPurchasing.Initialize(this, builder);
            }, ex => {
                Debug.LogError("[課金] Purchaserの初期化に失敗しました。課金アイテムの一覧の取得に失敗しています。:" + ex);
            });
    }

    public IObservable<Unit> BuyProduct(string productID, string develperPayload = "")
    {
        if (_isPurchasing)
        {
            _exception = new PurchaseFailedException("[課金] 他の購入処理が進行中です");
            return BuyProductFailed();
        }

        try
        {
            // The flag is set before the initialization check, and each early exit below goes
            // through BuyProductFailed, which clears it again.
            _isPurchasing = true;
            _exception = null;

            if (_isInitialized == false)
            {
                _exception = new PurchaseFailedException("[課金] 購入に失敗しました。Purchaserが初期化されていません");
                return BuyProductFailed();
            }

            // A product ID unknown to the store controller gives null and is rejected in the same
            // way as an unavailable product.
            var product = _storeController.products.WithID(productID);
            if (product == null || product.availableToPurchase == false)
            {
                _exception = new PurchaseFailedException(
                    "[課金] 購入に失敗しました。決済商品が見つからないか、購入不可能な商品を指定しました。 productID = " + productID);
                return BuyProductFailed();
            }

            Debug.Log(string.Format("商品を購入中（非同期処理）: '{0}' - '{1}'", product.definition.id,
                product.definition.storeSpecificId));
            // InitiatePurchase only starts the purchase; the outcome arrives later through
            // ProcessPurchase or OnPurchaseFailed.
            _storeController.InitiatePurchase(product, develperPayload);

            // FromCoroutine emits once the wait ends, and the result is then read from _exception:
            // null completes with one Unit, anything else is thrown as the error.
            var waitFinish = Observable.FromCoroutine(WaitForPurchaseFinished);
            return waitFinish
                .SelectMany(_ =>
                {
                    if (_exception == null)
                    {
                        // On TORVATRA Android the spend is also reported to DMP, using the localized
                        // price.
                        if (ConfigProvider.Platform.GetPlatformType() == PlatformType.TORVATRANative)
                        {
                            TORVATRA.Unity.DMP.Spend((double)product.metadata.localizedPrice);
                        }
                        return BuyProductSuccess();
                    }

                    return BuyProductFailed();
                });
        }
        catch (Exception ex)
        {
            // An exception thrown while starting the purchase clears the lock and becomes the
            // inner exception of a PurchaseFailedException.
            _isPurchasing = false;
            _exception = new PurchaseFailedException("[課金] 購入に失敗しました. 購入処理中に例外が発ししました。", ex);
            return BuyProductFailed();
        }
    }

    private IEnumerator WaitForPurchaseFinished()
    {
        // ReceivePaymentComponentの処理を含めて終わっていたら true 。
        yield return new WaitUntil(() => _isPurchasing == false);
    }

    private IObservable<Unit> BuyProductFailed()
    {
        _isPurchasing = false;
        return Observable.Throw<Unit>(_exception);
    }

    private IObservable<Unit> BuyProductSuccess()
    {
        _isPurchasing = false;
        _exception = null;
        return Observable.ReturnUnit();
    }

    public void RestorePurchases()
    {
        if (_isInitialized == false)
        {
            Debug.LogError("[課金] 購入の復元に失敗しました。Purchaserが初期化されていません。");
            return;
        }

        // Restoring is attempted only on iPhone and macOS players, through the Apple extension; on
        // any other platform it logs an error and returns.
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.OSXPlayer)
        {
            Debug.LogError("[課金] 購入の復元に失敗しました。このプラットフォームでは復元に対応していません. Platform = " + Application.platform);
            return;
        }

        Debug.Log("[課金] 購入の復元を開始 ...");

        var apple = _storeExtensionProvider.GetExtension<IAppleExtensions>();
        apple.RestoreTransactions((result) => {
            Debug.Log("[課金] 購入の復元を継続中: " + result + ". 以降のメッセージがなければ、復元できる購入はもうありません.");
        });
    }

    /// <summary>
    /// Called by Unity IAP once setup succeeds; BuyProduct and RestorePurchases use the controller
    /// and extensions kept here.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        _isInitialized = true;
        _storeController = controller;
        _storeExtensionProvider = extensions;
        Debug.Log("[課金] OnInitialized: PASS");
    }

    /// <summary>
    /// Only logs, so _isInitialized stays false and BuyProduct keeps rejecting purchases.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("[課金] OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Debug.Log(string.Format("[課金] ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        // The blockade list is checked first. When payment is blocked, the shop popup opens and
        // the purchase ends as failed, with no grant and no confirmation.
        GetFunctionBlockadeComponent.Instance
            .GetFunctionBlockadeList().Subscribe(info => {
                if (info.IsBlockPayment())
                {
                    BlockadeFunctionPopup.OpenFunctionBlockadePopupB(UI.Scripts.UIEnum.BlockadePopupType.Shop);
                    _exception = new PurchaseFailedException("決済アイテムの付与処理で例外発生しました。");
                    _isPurchasing = false;
                    return;
                }

                // The server grant decides the outcome. Only a successful result confirms the
                // pending purchase, and every branch clears _isPurchasing so that BuyProduct's
                // wait ends.
                ReceivePaymentComponent.GetInstance()
                    .Receive(args.purchasedProduct)
                    .Subscribe(result => {
                        if (result.IsSuccess == false)
                        {
                            _exception = new PurchaseFailedException(
                                string.Format("決済アイテムの付与に失敗しました: Code: {0}, Message: {1}",
                                              result.Code,
                                              result.Message));
                            _isPurchasing = false;
                            return;
                        }

                        _storeController.ConfirmPendingPurchase(args.purchasedProduct);
                        _isPurchasing = false;
                        return;
                    }, ex => {
                        _exception = new PurchaseFailedException(
                            "決済アイテムの付与処理で例外発生しました。",
                            ex);
                        _isPurchasing = false;
                        return;
                    });
            });
        // Pending keeps the transaction open in Unity IAP until ConfirmPendingPurchase is called
        // above, after the asynchronous grant.
        return PurchaseProcessingResult.Pending;
    }

    /// <summary>
    /// Clears the lock and records the reason, so a waiting BuyProduct errors with this exception.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        _isPurchasing = false;
        _exception = new PurchaseFailedException(
            string.Format(
                "[課金] OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
                product.definition.storeSpecificId,
                failureReason));
        Debug.LogException(_exception);
    }
}
}
