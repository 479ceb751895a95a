/*
 * Page transition for the age-verification sub-page: nothing is loaded, and binding attaches a new
 * view model to the page's AgeVerificationView.
 */
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageViewModels.Shop;
using UI.Scripts.SubPage.Shop;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Shop {

	public class AgeVerificationTransiton : CommonSubPageTransition {

		public AgeVerificationTransiton() { }

		public override IEnumerator LoadAsync() {
			yield break;
		}

		public override void BindLoadedModels() {
			var view = _pageInstance.GetComponent<AgeVerificationView>();
			// A fresh view model on each bind, so no state carries over between showings.
			view.Bind(new AgeVerificationViewModel());
		}
	}
}
