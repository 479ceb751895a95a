// Stand-in for Unity's UI (UnityEngine.UI): the layout groups that stack their children in a row
// or a column, each child keeping its own size.
namespace UnityEngine.UI
{
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] private float _spacing;

        public float spacing
        {
            get { return _spacing; }
            set { _spacing = value; }
        }

        protected abstract int stackAxis { get; }

        public override void SetLayoutHorizontal()
        {
            SetChildrenAlongAxis(0);
        }

        public override void SetLayoutVertical()
        {
            SetChildrenAlongAxis(1);
        }

        public override float GetPreferredSize(int axis)
        {
            var total = 0f;
            var children = rectChildren;
            foreach (var child in children)
            {
                var size = child.rect.size[axis];
                total = axis == stackAxis ? total + size : Mathf.Max(total, size);
            }
            if (axis == stackAxis && children.Count > 1)
            {
                total += _spacing * (children.Count - 1);
            }
            return total;
        }

        private void SetChildrenAlongAxis(int axis)
        {
            var pos = 0f;
            foreach (var child in rectChildren)
            {
                var size = child.rect.size[axis];
                if (axis == stackAxis)
                {
                    SetChildAlongAxis(child, axis, pos, size);
                    pos += size + _spacing;
                }
                else
                {
                    SetChildAlongAxis(child, axis, 0f, size);
                }
            }
        }
    }
}
