// Stand-in for the Vexe framework (namespace Vexe.Runtime.Types): its behaviour bases are plain
// MonoBehaviour and ScriptableObject here, with no custom serializer.
using UnityEngine;

namespace Vexe.Runtime.Types
{
    public abstract class BaseBehaviour : MonoBehaviour
    {
        private static int _nextId;

        // -1 until an id is first asked for; each behaviour then keeps its own.
        [SerializeField]
        private int _id = -1;

        public virtual int GetPersistentId()
        {
            if (_id == -1)
            {
                _id = ++_nextId;
            }
            return _id;
        }
    }

    public abstract class BetterBehaviour : BaseBehaviour
    {
    }

    public abstract class BaseScriptableObject : ScriptableObject
    {
    }

    public abstract class BetterScriptableObject : BaseScriptableObject
    {
    }
}
