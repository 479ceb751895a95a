/*
 * Supplies the single ContentText string for its view.
 */
namespace UI.Scripts.Interfaces.Shop
{
    public interface IActOnSpecifiedCommercialTransactionsViewModel
    {
        public string ContentText { get; }
    }
}
