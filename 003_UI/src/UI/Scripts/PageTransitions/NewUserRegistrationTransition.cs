/*
 * Sub-page transition with nothing to load or bind: LoadAsync ends at once and BindLoadedModels
 * does nothing.
 */
using System.Collections;

namespace UI.Scripts.PageTransitions
{
    public class NewUserRegistrationTransition : CommonSubPageTransition
    {

        public NewUserRegistrationTransition()
        {
            
        }
        
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
        }
    }
}
