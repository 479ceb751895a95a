/*
 * Writes resource problems to the Unity log as Assert-type entries tagged with the component's
 * name.
 */
using UnityEngine;

namespace BattleStage.Scripts.Utils
{
	// The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
	using Debug = UnityEngine.Debug;
    public class ResourceError
    {
        public static void Show( MonoBehaviour monoBehaviour, string message, params string[] options) 
        {
	        // The options fill the {0}, {1} and later placeholders in message through
	        // string.Format.
	        Show(monoBehaviour, string.Format(message, options));
        }

        public static void Show(MonoBehaviour monoBehaviour, string message ) {
	        // Unity's overloaded != treats a destroyed component as null, so that case is tagged
	        // <N/A> as well.
	        string name = (monoBehaviour!=null) ? monoBehaviour.name : "<N/A>";
	        Debug.unityLogger.Log(LogType.Assert, name, message);
        }
    }
}
