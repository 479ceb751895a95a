// Stand-in for the Picker plug-in (namespace Picker): a picker of one or more columns whose items are
// GameObjects.
using UnityEngine;

namespace Picker
{
    public class GameObjectPicker : MonoBehaviour
    {
        [SerializeField]
        private PickerScrollRect[] _columns = new PickerScrollRect[0];

        public PickerScrollRect GetPickerScrollRect(int column)
        {
            if (_columns == null || _columns.Length == 0)
            {
                _columns = GetComponentsInChildren<PickerScrollRect>(true);
            }
            return column >= 0 && column < _columns.Length ? _columns[column] : null;
        }

        // Adds an item made from the prefab to the end of the first column.
        public GameObject AddItem(GameObject prefab)
        {
            var scrollRect = GetPickerScrollRect(0);
            if (scrollRect == null || scrollRect.content == null)
            {
                return null;
            }
            var item = Instantiate(prefab, scrollRect.content, false);
            if (item.GetComponent<PickerItem>() == null)
            {
                item.AddComponent<PickerItem>();
            }
            return item;
        }

        public GameObject GetSelectedItem()
        {
            var scrollRect = GetPickerScrollRect(0);
            var item = scrollRect != null ? scrollRect.GetSelectedPickerItem() : null;
            return item != null ? item.gameObject : null;
        }
    }
}
