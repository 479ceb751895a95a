/*
 * Terms of service page transition that has no data to load and no view model to bind.
 */
using System.Collections;
using UI.Scripts.Route;

namespace UI.Scripts.PageTransitions
{
    public class TermsOfServiceTransition : CommonSubPageTransition
    {
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
        }
    }
}
