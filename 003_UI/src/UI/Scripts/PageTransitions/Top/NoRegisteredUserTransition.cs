/*
 * Raises the loading flag, waits a single frame, then lowers it; binding does nothing for this
 * page.
 */
using System.Collections;

namespace UI.Scripts.PageTransitions.Top
{
    public class NoRegisteredUserTransition : PageTransition
    {
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            yield return null;
            _loading.Value = false;
        }

        public override void BindLoadedModels() { }
    }
}
