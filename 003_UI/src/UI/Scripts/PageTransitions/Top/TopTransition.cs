/*
 * Keeps the loading flag raised for one frame and then clears it; BindLoadedModels leaves the page
 * unbound.
 */
using System.Collections;

namespace UI.Scripts.PageTransitions.Top
{
    public class TopTransition : PageTransition
    {
        private string _someModel;
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            yield return null;
            _loading.Value = false;
        }

        public override void BindLoadedModels() { }
    }
}
