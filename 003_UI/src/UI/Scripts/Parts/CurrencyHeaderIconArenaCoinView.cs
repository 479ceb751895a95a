/*
 * Supplies one fixed resource ID to the shared header currency icon base.
 */
namespace UI.Scripts.Parts
{
    public class CurrencyHeaderIconArenaCoinView : HeaderCurrencyIconViewBase
    {
        protected override string _resourceID
        {
            get { return "Itm0026"; }
        }
    }
}
