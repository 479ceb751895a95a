// Stand-in for websocket-sharp's helpers (namespace WebSocketSharp): IsNullOrEmpty on strings, the
// one the game's scripts call.
namespace WebSocketSharp
{
    public static class Ext
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return value == null || value.Length == 0;
        }
    }
}
