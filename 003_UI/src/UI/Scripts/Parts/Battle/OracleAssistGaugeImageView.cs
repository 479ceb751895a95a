/*
 * Moves a gauge-bar RectTransform up or down to match a fill rate, leaving its x position
 * unchanged.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace UI.Scripts.Parts.Battle
{
    public class OracleAssistGaugeImageView : MonoBehaviour
    {
        private const float MAX_GAUGE_BAR_POSITION_Y = 85f;
        private const float MIN_GAUGE_BAR_POSITION_Y = -85f;
        
        [SerializeField]
        [FormerlySerializedAs("SelfTransform")]
        private RectTransform _selfTransform;

        public void SetRate(float rate)
        {
            Vector2 position = _selfTransform.anchoredPosition;
            // Mathf.Lerp clamps rate to 0..1, so 0 gives -85, 0.5 gives 0, 1 gives 85, and values
            // above 1 stay at 85.
            position.y = Mathf.Lerp(MIN_GAUGE_BAR_POSITION_Y, MAX_GAUGE_BAR_POSITION_Y, rate);
            _selfTransform.anchoredPosition = position;
        }
    }
}
