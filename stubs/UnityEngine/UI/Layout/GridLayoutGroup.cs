// Stand-in for Unity's UI (UnityEngine.UI): GridLayoutGroup, children as equal cells filling rows
// from the top-left.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField] private Vector2 _cellSize = new Vector2(100f, 100f);
        [SerializeField] private Vector2 _spacing = Vector2.zero;

        public Vector2 cellSize
        {
            get { return _cellSize; }
            set { _cellSize = value; }
        }

        public Vector2 spacing
        {
            get { return _spacing; }
            set { _spacing = value; }
        }

        /// <summary>
        /// As many cells a row as the group's width holds, at least one.
        /// </summary>
        private int ColumnCount()
        {
            var width = rectTransform.rect.width;
            var columns = Mathf.FloorToInt((width + _spacing.x + 0.001f) / (_cellSize.x + _spacing.x));
            return Mathf.Max(1, columns);
        }

        public override void SetLayoutHorizontal()
        {
            var columns = ColumnCount();
            var children = rectChildren;
            for (var i = 0; i < children.Count; i++)
            {
                SetChildAlongAxis(children[i], 0, (i % columns) * (_cellSize.x + _spacing.x), _cellSize.x);
            }
        }

        public override void SetLayoutVertical()
        {
            var columns = ColumnCount();
            var children = rectChildren;
            for (var i = 0; i < children.Count; i++)
            {
                SetChildAlongAxis(children[i], 1, (i / columns) * (_cellSize.y + _spacing.y), _cellSize.y);
            }
        }

        public override float GetPreferredSize(int axis)
        {
            var count = rectChildren.Count;
            if (count == 0)
            {
                return 0f;
            }
            var columns = Mathf.Min(ColumnCount(), count);
            var lines = axis == 0 ? columns : (count + columns - 1) / columns;
            return lines * (_cellSize[axis] + _spacing[axis]) - _spacing[axis];
        }
    }
}
