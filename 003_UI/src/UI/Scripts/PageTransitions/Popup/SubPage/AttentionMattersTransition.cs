/*
 * Sub page transition that loads nothing and binds nothing, so the page shows only its prefab
 * content.
 */
using System.Collections;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class AttentionMattersTransition : CommonSubPageTransition
    {
        public AttentionMattersTransition()
        {}
        
        public override IEnumerator LoadAsync()
        {
            yield break;
        }
        
        public override void BindLoadedModels()
        {
        }
    }
}
