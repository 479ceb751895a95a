/*
 * Supplies Unity IAP with the TORVATRA store for the running platform, through a lazily created
 * module singleton. ConfigurationBuilder calls Configure, which creates the store once, caches it
 * and registers it under its name. StoreInstance only pairs that name with the store.
 */
using UI.Scripts.Common.Popup;
using UnityEngine.Purchasing.Extension;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Components.Payment.Store {
/// <summary>
/// Adds a TORVATRA store to Unity IAP, a PC store or an Android store depending on platform. On other
/// platforms no store is registered.
/// </summary>
public class TorvatraGamesPurchasingModule : AbstractPurchasingModule
{
    private static TorvatraGamesPurchasingModule _instance;

    private StoreInstance _storeInstance;

    /// <summary>
    /// The constructor is internal, so code outside this assembly gets the module only through
    /// Instance.
    /// </summary>
    internal TorvatraGamesPurchasingModule()
    {
    }

    public static TorvatraGamesPurchasingModule Instance()
    {
        if (_instance != null)
        {
            return _instance;
        }

        _instance = new TorvatraGamesPurchasingModule();
        return _instance;
    }

    /// <summary>
    /// A null result is not cached, so on platforms without a TORVATRA store each Configure call
    /// runs InstantiateStore again and registers nothing.
    /// </summary>
    public override void Configure()
    {
        if (_storeInstance == null)
        {
            _storeInstance = InstantiateStore();
        }
        if (_storeInstance != null)
        {
            RegisterStore(_storeInstance.StoreName, _storeInstance.Instance);
        }
    }

    private StoreInstance InstantiateStore()
    {
        switch (ConfigProvider.Platform.GetPlatformType())
        {
        case PlatformType.TORVATRAWeb:
            return new StoreInstance("TorvatraPc", new TorvatraPcStore());
        case PlatformType.TORVATRANative:
            return new StoreInstance("TorvatraAndroid", new TorvatraAndroidStore());
        default:
            return null;
        }
    }
}

internal class StoreInstance
{
    internal string StoreName;
    internal IStore Instance;

    internal StoreInstance(string storeName, IStore instance)
    {
        StoreName = storeName;
        Instance = instance;
    }
}
}
