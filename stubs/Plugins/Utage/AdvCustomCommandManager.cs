// Stand-in for the Utage adventure engine (namespace Utage): the base of the game's custom command
// managers. The engine calls OnBootInit when it boots and OnClear when it clears; Update runs each
// frame as a MonoBehaviour message.
using UnityEngine;

namespace Utage
{
    public abstract class AdvCustomCommandManager : MonoBehaviour
    {
        public abstract void OnBootInit();

        public abstract void OnClear();

        public virtual void Update()
        {
        }
    }
}
