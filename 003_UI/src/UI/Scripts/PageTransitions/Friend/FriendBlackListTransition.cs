/*
 * Page transition with no data: LoadAsync only waits one frame, and BindLoadedModels binds
 * nothing.
 */
using System.Collections;

namespace UI.Scripts.PageTransitions.Friend 
{
    public class FriendBlackListTransition : PageTransition 
    {
        public FriendBlackListTransition(){}
        
        public override IEnumerator LoadAsync()
        {
            yield return null;
        }

        public override void BindLoadedModels()
        {}
    }
}
