// Stand-in for Unity's UI (UnityEngine.UI): VerticalLayoutGroup, children in a column from the top.
namespace UnityEngine.UI
{
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected override int stackAxis
        {
            get { return 1; }
        }
    }
}
