/// <summary>
/// Where the game runs: the editor, a browser, the platform SDK's web or native app, or a store
/// build. Android, IOS and TORVATRA name the payment side of the shop views.
/// </summary>
public enum PlatformType
{
    Editor,
    Web,
    TORVATRA,
    TORVATRAWeb,
    TORVATRANative,
    Android,
    IOS,
    GooglePlay,
    AppStore
}
