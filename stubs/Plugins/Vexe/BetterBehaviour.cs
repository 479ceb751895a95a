// Stand-in for the Vexe framework (namespace Vexe.Runtime.Types): its behaviour bases are plain
// MonoBehaviour and ScriptableObject here, with no custom serializer.
using UnityEngine;

namespace Vexe.Runtime.Types
{
    public abstract class BaseBehaviour : MonoBehaviour
    {
    }

    public abstract class BetterBehaviour : BaseBehaviour
    {
    }

    public abstract class BetterScriptableObject : ScriptableObject
    {
    }
}
