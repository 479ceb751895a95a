/*
 * Supplies the default sub-page transition steps: loading finishes at once and binding does
 * nothing, so subclasses override only the steps they need.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;

namespace UI.Scripts.PageTransitions
{
    public class CommonSubPageTransition : PopupTransition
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
