/*
 * On Start, sets the assigned ContentSizeFitter to fit its height to the preferred size, so the
 * content resizes with its vertical layout. The fields are serialized references that must be
 * assigned in the Inspector; RequireComponent only makes sure the components exist.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Common
{
    /// <summary>
    /// ContentのSizeを動的に変化させる
    /// </summary>
    [RequireComponent(typeof(VerticalLayoutGroup))]
    [RequireComponent(typeof(ContentSizeFitter))]
    public class ScrollViewContentFilter : MonoBehaviour
    {
        [SerializeField] private VerticalLayoutGroup _verticalLayout;
        [SerializeField] private ContentSizeFitter   _contentSizeFitter;
        private                  void               Start()
        {
            _contentSizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
        }
    }
}
