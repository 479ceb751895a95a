// Stand-in for the Picker plug-in (namespace Picker): an item of a picker scroll, and the item of a
// massive picker whose few objects show many entries by index.
using UnityEngine.EventSystems;

namespace Picker
{
    public class PickerItem : UIBehaviour
    {
    }

    public class MassivePickerItem : PickerItem
    {
        // Shows the entry at itemIndex; the massive scroll calls it as it reuses the object.
        public virtual void SetItemContents(MassivePickerScrollRect scrollRect, int itemIndex)
        {
        }
    }
}
