/*
 * Opens the question contact sub-page by building a QuestionContactViewModel around the page's
 * QuestionContactView and binding it back to that view.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage.Contact;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
	public class SubPageQuestionContactTransition : CommonSubPageTransition
	{
		public SubPageQuestionContactTransition()
		{ }

		public override IEnumerator LoadAsync()
		{
			yield break;
		}

		public override void BindLoadedModels()
		{
			QuestionContactView view      = _pageInstance.GetComponent<QuestionContactView>();
			// The view model receives the view itself as well as being bound to it.
			var                 viewModel = new QuestionContactViewModel(view);
			view.Bind(viewModel);
		}
	}
}
