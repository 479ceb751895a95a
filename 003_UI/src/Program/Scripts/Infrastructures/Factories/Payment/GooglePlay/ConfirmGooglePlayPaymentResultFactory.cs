/*
 * Copies a Google Play payment confirmation's success flag and tracker ID into the domain result
 * type.
 */
using Program.Scripts.Domains.Payment.GooglePlay;

namespace Program.Scripts.Infrastructures.Factories.Payment.GooglePlay {
  public class ConfirmGooglePlayPaymentResultFactory {
    public static ConfirmGooglePlayPaymentResult Make(App.Models.ConfirmGooglePlayPaymentResult dto) {
      return new ConfirmGooglePlayPaymentResult(dto.isSuccess, dto.trackerID);
    }
  }
}
