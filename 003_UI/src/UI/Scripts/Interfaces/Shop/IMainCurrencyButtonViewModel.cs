/*
 * Takes a click on the main currency button.
 */
namespace UI.Scripts.Interfaces.Shop
{
    public interface IMainCurrencyButtonViewModel
    {
       public void OnClickMainCurrencyButton();
    }
}
