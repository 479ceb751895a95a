// Stand-in for the Utage adventure engine (namespace Utage): boots the engine from the scenario data
// that the game hands it.
using System;
using System.Collections;
using UnityEngine;

namespace Utage
{
    public class AdvEngineStarter : MonoBehaviour
    {
        [SerializeField]
        private AdvImportScenarios _scenarios;

        public AdvImportScenarios Scenarios
        {
            get { return _scenarios; }
            set { _scenarios = value; }
        }

        public IEnumerator LoadEngineAsync(Action onFailed)
        {
            var engine = transform.root.GetComponentInChildren<AdvEngine>(true);
            if (engine == null || _scenarios == null)
            {
                onFailed?.Invoke();
                yield break;
            }
            engine.BootFromImportData(_scenarios);
            // The engine is ready on the next frame, as after a real load.
            yield return null;
        }
    }
}
