// Stand-in for Unity's UI (UnityEngine.UI): HorizontalLayoutGroup, children in a row.
namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected override int stackAxis
        {
            get { return 0; }
        }
    }
}
