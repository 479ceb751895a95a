/*
 * Copies a payment result's success flag, code and message into the domain ReceivePaymentResult.
 */
using Program.Scripts.Domains.Payment;

namespace Program.Scripts.Infrastructures.Factories.Payment {
  public class ReceivePaymentResultFactory {
    public static ReceivePaymentResult Make(App.Models.ReceivePaymentResult dto) {
      return new ReceivePaymentResult(
        dto.isSuccess,
        dto.code,
        dto.message
      );
    }
  }
}
