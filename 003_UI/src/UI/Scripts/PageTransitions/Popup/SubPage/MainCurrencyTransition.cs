/*
 * Shared helper for the main-currency detail sub-page. It does not derive from a transition class,
 * so wrapper transitions call it. Load refreshes main-currency data, and Bind builds the detail
 * view model with a fixed thumbnail ID and an iOS flag.
 */
using System.Collections;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage.Other.Item.MainCurrency;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class MainCurrencyTransition
    {
        private const string THUMBNAIL_ID = "Itm0003";

        public IEnumerator Load()
        {
            yield return ConsumableCurrencyData.Instance.RefleshMainCurrency().StartAsCoroutine();
        }

        public void Bind(GameObject pageInstance, bool isiOS)
        {
            var view = pageInstance.gameObject.GetComponent<SubPageMainCurrencyDetailView>();
            // The view model gets the negated flag: it receives false on iOS and true elsewhere.
            // The view receives isiOS unchanged.
            var viewModel = new SubPageMainCurrencyDetailViewModel(THUMBNAIL_ID, !isiOS);
            
            view.Bind(viewModel, isiOS);
        }
    }
}
