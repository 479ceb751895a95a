// Stand-in for the Utage adventure engine (namespace Utage): starts the scenario at startLabel once
// the engine has booted.
using System.Collections;
using UnityEngine;

namespace Utage
{
    public class UtageUguiBoot : MonoBehaviour
    {
        public string startLabel;

        private IEnumerator Start()
        {
            var engine = transform.root.GetComponentInChildren<AdvEngine>(true);
            if (engine == null)
            {
                yield break;
            }
            while (!engine.IsLoadEnd)
            {
                yield return null;
            }
            // The scenario starts the frame after the load, once the engine's loader has handed over.
            yield return null;
            engine.StartGame(startLabel);
        }
    }
}
