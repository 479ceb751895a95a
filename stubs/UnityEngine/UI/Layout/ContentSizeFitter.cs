// Stand-in for Unity's UI (UnityEngine.UI): ContentSizeFitter, which sizes its rect to what the
// layout group on the same object needs.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        [SerializeField] private FitMode _horizontalFit = FitMode.Unconstrained;
        [SerializeField] private FitMode _verticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit
        {
            get { return _horizontalFit; }
            set
            {
                _horizontalFit = value;
                LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform);
            }
        }

        public FitMode verticalFit
        {
            get { return _verticalFit; }
            set
            {
                _verticalFit = value;
                LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform);
            }
        }

        internal void Fit()
        {
            FitAxis(0, _horizontalFit);
            FitAxis(1, _verticalFit);
        }

        private void FitAxis(int axis, FitMode fit)
        {
            var rect = transform as RectTransform;
            var group = GetComponent<LayoutGroup>();
            if (fit == FitMode.Unconstrained || rect == null || group == null)
            {
                return;
            }
            // The stand-in's groups have no separate minimum, so both modes take the needed size.
            rect.SetSizeWithCurrentAnchors(axis == 0 ? RectTransform.Axis.Horizontal : RectTransform.Axis.Vertical,
                group.GetPreferredSize(axis));
        }
    }
}
