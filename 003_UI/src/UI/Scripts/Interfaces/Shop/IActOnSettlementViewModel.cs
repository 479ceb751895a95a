/*
 * Supplies the single ActOnSettlementText string for its view.
 */
namespace UI.Scripts.Interfaces.Shop
{
    public interface IActOnSettlementViewModel
    {
        public string ActOnSettlementText { get; }
    }
}
