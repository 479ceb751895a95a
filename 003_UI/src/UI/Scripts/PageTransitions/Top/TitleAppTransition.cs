/*
 * The page needs no loading or binding; LoadAsync ends at once without waiting even a frame.
 */
using System.Collections;

namespace UI.Scripts.PageTransitions.Top
{
    public class TitleAppTransition: PageTransition
    {
        public TitleAppTransition() {}
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels() { }
    }
}
