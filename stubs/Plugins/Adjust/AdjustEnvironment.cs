// Stand-in for the Adjust SDK (namespace com.adjust.sdk): the environment setting the game's config
// asset holds. Nothing is sent anywhere.
namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox,
        Production,
    }
}
