/*
 * Takes a click on the sub currency button.
 */
namespace UI.Scripts.Interfaces.Shop
{
    public interface ISubCurrencyButtonViewModel
    {
        public void OnClickSubCurrencyButton();
    }
}
