/*
 * Takes a click on the main currency purchase button.
 */
namespace UI.Scripts.Interfaces.Shop
{
    public interface IMainCurrencyPurchaseButtonViewModel
    {
        public void OnClickMainCurrencyPurchaseButton();
    }
}
