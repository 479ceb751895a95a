/*
 * Wraps a string as a payment identifier through the shared string value-object base.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Payment
{
    /// <summary>
    /// コードレベルで支払いIDを区別したいため定義。
    /// </summary>
    public class PaymentID : StringValueObject
    {
        public PaymentID(string value) : base(value)
        {
        }
    }
}
