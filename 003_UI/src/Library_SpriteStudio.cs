public static partial class Library_SpriteStudio
{
    /// <summary>
    /// Texture wrap modes with fixed int values zero through two.
    /// </summary>
    public enum KindWrapTexture : int
    {
        CLAMP = 0,
        REPEAT = 1,
        MIRROR = 2,
    }
}
