/*
 * Loads nothing and then calls the parameterless Bind of the HelpMainView found on the page
 * instance.
 */
using System.Collections;
using UI.Scripts.Page;

namespace UI.Scripts.PageTransitions.Help
{
    public class HelpMainTransition : PageTransition
    {
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var helpMainView = _pageInstance.GetComponent<HelpMainView>();
            helpMainView.Bind();
        }
    }
}
