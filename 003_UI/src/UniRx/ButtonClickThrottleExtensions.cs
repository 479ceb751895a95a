using UnityEngine.UI;

namespace UniRx
{
    /// <summary>
    /// Button clicks with a guard against repeated taps.
    /// </summary>
    public static class ButtonClickThrottleExtensions
    {
        /// <summary>
        /// A click, then no further click for the given number of frames (30 is about half a
        /// second), so a double tap does not run the action twice.
        /// </summary>
        public static IObservable<Unit> OnClickAsObservable(this Button button, int throttleFrameCount)
        {
            return button.OnClickAsObservable().ThrottleFirstFrame(throttleFrameCount);
        }
    }
}
