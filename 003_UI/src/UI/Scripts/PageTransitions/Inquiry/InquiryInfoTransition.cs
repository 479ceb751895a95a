/*
 * Waits one frame on load, then binds a newly made ContactMainViewModel to the ContactMainView on
 * the page instance's game object.
 */
using System.Collections;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Contact;

namespace UI.Scripts.PageTransitions.Inquiry
{
    public class InquiryInfoTransition : PageTransition
    {
        public override IEnumerator LoadAsync()
        {
            yield return null;
        }

        public override void BindLoadedModels()
        {
            var contactMainView = this._pageInstance.gameObject.GetComponent<ContactMainView>();
            var contactMainViewModel = new ContactMainViewModel();
            contactMainView.Bind(contactMainViewModel);
        }
    }
}
