/*
 * Carries the outcome of a Google Play payment confirmation: whether it succeeded, and the tracker
 * ID returned with it.
 */
namespace Program.Scripts.Domains.Payment.GooglePlay
{
    public class ConfirmGooglePlayPaymentResult
    {
        public ConfirmGooglePlayPaymentResult(bool isSuccess, string trackerID)
        {
            IsSuccess = isSuccess;
            TrackerID = trackerID;
        }

        public bool IsSuccess { get; private set; }
        public string TrackerID { get; private set; }
    }
}
