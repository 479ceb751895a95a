/*
 * LoadAsync waits exactly one frame and sets no loading flag; nothing is bound to the page.
 */
using System.Collections;

namespace UI.Scripts.PageTransitions.Top
{
    public class TitlePcTransition: PageTransition
    {
        public TitlePcTransition() {}
        public override IEnumerator LoadAsync()
        {
            yield return null;
        }
        
        public override void BindLoadedModels()
        { }
    }
}
