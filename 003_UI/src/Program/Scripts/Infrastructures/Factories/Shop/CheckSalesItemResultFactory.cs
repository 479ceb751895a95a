/*
 * Copies whether an item can be bought, plus the error converted to a domain Error when the DTO
 * has one and null otherwise.
 */
using Program.Scripts.Domains.Shop;

namespace Program.Scripts.Infrastructures.Factories.Shop
{
    public class CheckSalesItemResultFactory
    {
        public static CheckSalesItemResult Make(App.Models.CheckSalesItemResult dto)
        {
            var errorData = dto.error;
            var error = errorData == null ? null : new Domains.Errors.Error(errorData.code, errorData.message, errorData.id);
            return new CheckSalesItemResult(dto.canBuy, error);
        }
    }
}
