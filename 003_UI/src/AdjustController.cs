using com.adjust.sdk;

/// <summary>
/// The game's ad-tracking events, sent through the Adjust plug-in.
/// </summary>
public static class AdjustController
{
    // Names of the app and of its events as tracked on the Adjust side.
    private const string APP_TOKEN = "game";
    private const string TUTORIAL_CLEAR_EVENT = "tutorial_clear";
    private const string RANK_OVER_10_EVENT = "rank_over_10";
    private const string CURRENCY_EVENT = "currency_purchase";

    // Shop prices are in yen.
    private const string REVENUE_CURRENCY = "JPY";

    /// <summary>
    /// A config without the Adjust part is a development one, so it tracks to the sandbox.
    /// </summary>
    public static void Initialize()
    {
        var tool = ConfigProvider.Configs.AdjustToolEnvironment;
        var environment = tool != null ? tool.AdjustEnvironment : AdjustEnvironment.Sandbox;
        Adjust.start(new AdjustConfig(APP_TOKEN, environment));
    }

    public static void TrackTutorialClearEvent()
    {
        Adjust.trackEvent(new AdjustEvent(TUTORIAL_CLEAR_EVENT));
    }

    public static void TrackRankOver10Event()
    {
        Adjust.trackEvent(new AdjustEvent(RANK_OVER_10_EVENT));
    }

    /// <summary>
    /// A real-money purchase: its price as revenue, the item as callback parameter.
    /// </summary>
    public static void TrackCurrencyEvent(int salesItemId, int price)
    {
        var adjustEvent = new AdjustEvent(CURRENCY_EVENT);
        adjustEvent.setRevenue(price, REVENUE_CURRENCY);
        adjustEvent.addCallbackParameter("sales_item_id", salesItemId.ToString());
        Adjust.trackEvent(adjustEvent);
    }
}
