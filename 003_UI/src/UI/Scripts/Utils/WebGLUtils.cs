/*
 * Browser helpers that return fixed values: an empty user-agent string and WebGLBrowserType.None.
 * DisplayConsoleLog does nothing.
 */
using UnityEngine;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Utils
{
    public class WebGLUtils : MonoBehaviour
    {
        public static string GetUserAgentString()
        {
            return string.Empty;
        }

        public static WebGLBrowserType GetBrowserType()
        {
            return WebGLBrowserType.None;
        }

        public static void DisplayConsoleLog(string value)
        {
        }
    }
}
