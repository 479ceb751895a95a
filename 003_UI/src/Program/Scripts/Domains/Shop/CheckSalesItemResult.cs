/*
 * Outcome of a purchase check for a sales item: a can-buy flag plus the Error value given by the
 * caller.
 */
using Program.Scripts.Domains.Errors;
namespace Program.Scripts.Domains.Shop
{
    public class CheckSalesItemResult
    {
        public CheckSalesItemResult(bool canBuy, Error error)
        {
            CanBuy = canBuy;
            Error = error;
        }

        public bool CanBuy { get; private set; }
        public Error Error { get; private set; }
    }
}
