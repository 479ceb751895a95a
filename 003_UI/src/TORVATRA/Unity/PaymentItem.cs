/*
 * One entry of a Payment's item list; nullable price and quantity keep an absent value apart from
 * zero.
 */
namespace TORVATRA.Unity
{
    public class PaymentItem
    {
        public string itemId;

        public string itemName;

        public int? unitPrice;

        public int? quantity;

        public string imageUrl;

        public string description;
    }
}
