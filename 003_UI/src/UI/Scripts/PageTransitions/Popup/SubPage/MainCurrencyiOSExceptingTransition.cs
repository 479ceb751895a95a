/*
 * Non-iOS wrapper around MainCurrencyTransition. It raises the loading flag while loading currency
 * data and binds with isiOS set to false.
 */
using System.Collections;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.SubPage.Other.Item.MainCurrency;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{

    public class MainCurrencyiOSExceptingTransition : CommonSubPageTransition
    {
        readonly MainCurrencyTransition _mainCurrencyTransition = new MainCurrencyTransition();
        
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            yield return _mainCurrencyTransition.Load();
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            _mainCurrencyTransition.Bind(_pageInstance, false);
        }
    }
}
