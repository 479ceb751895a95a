/*
 * Answers platform questions for the build: every check derives from GetPlatformType, and
 * GetGameType maps that platform to the game type that IsNormal and IsR18 test.
 */
using Program.Scripts.Extensions;
using UI.Scripts.UIEnum;

public class PlatformConfig
{
    /// <summary>
    /// Always returns GooglePlay here, so IsNormal is true and IsR18, IsEditor and both TORVATRA checks
    /// are false.
    /// </summary>
    public PlatformType GetPlatformType()
    {
        return PlatformType.GooglePlay;
    }

    /// <summary>
    /// AppStore and GooglePlay map to Normal; Editor, TORVATRAWeb, TORVATRANative and any other
    /// value fall to the default and map to R18.
    /// </summary>
    public GameType GetGameType()
    {
        switch (GetPlatformType())
        {
            case PlatformType.AppStore:
            case PlatformType.GooglePlay:
                return GameType.Normal;
            default:
                return GameType.R18;
        }
    }

    /// <summary>
    /// True for AppStore and GooglePlay only, through GetGameType.
    /// </summary>
    public bool IsNormal()
    {
        return GetGameType() == GameType.Normal;
    }

    public bool IsR18()
    {
        return GetGameType() == GameType.R18;
    }

    public bool IsEditor()
    {
        return GetPlatformType() == PlatformType.Editor;
    }

    public bool IsTorvatraWeb()
    {
        return GetPlatformType() == PlatformType.TORVATRAWeb;
    }
    
    public bool IsTorvatraNative()
    {
        return GetPlatformType() == PlatformType.TORVATRANative;
    }
    public bool IsGooglePlay()
    {
        return GetPlatformType() == PlatformType.GooglePlay;
    }

    public bool IsAppStore()
    {
        return GetPlatformType() == PlatformType.AppStore;
    }
    
    public bool IsNativeApp() {
        // TORVATRANative counts as native; TORVATRAWeb and Editor do not.
        return IsAppStore() || IsGooglePlay() || IsTorvatraNative();
    }

    /// <summary>
    /// Text form of the current platform, produced by the ToStringValue extension.
    /// </summary>
    public string PlatFormString
    {
        get { return GetPlatformType().ToStringValue(); }
    }
}
