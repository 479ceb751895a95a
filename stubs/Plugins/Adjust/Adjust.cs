// Stand-in for the Adjust SDK (namespace com.adjust.sdk): start and event tracking. Nothing is
// sent anywhere; the started config and the tracked events are kept in order, for a test to read.
using System.Collections.Generic;
using UnityEngine;

namespace com.adjust.sdk
{
    public class Adjust : MonoBehaviour
    {
        private static readonly List<AdjustEvent> _trackedEvents = new List<AdjustEvent>();

        public static AdjustConfig StartedConfig { get; private set; }

        public static IList<AdjustEvent> TrackedEvents
        {
            get { return _trackedEvents.AsReadOnly(); }
        }

        public static void start(AdjustConfig adjustConfig)
        {
            StartedConfig = adjustConfig;
            Debug.Log("[Adjust] start (" + adjustConfig.Environment + ")");
        }

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            _trackedEvents.Add(adjustEvent);
            Debug.Log("[Adjust] event " + adjustEvent.EventToken);
        }
    }
}
