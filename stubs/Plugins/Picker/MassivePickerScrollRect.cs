// Stand-in for the Picker plug-in (namespace Picker): a picker over itemCount entries. Its item
// objects are given entry indexes in order and asked to show them.
namespace Picker
{
    public class MassivePickerScrollRect : PickerScrollRect
    {
        private int _itemCount;

        public int itemCount
        {
            get { return _itemCount; }
            set
            {
                _itemCount = value;
                ApplyContents();
            }
        }

        public new MassivePickerItem selectedPickerItem
        {
            get { return base.selectedPickerItem as MassivePickerItem; }
        }

        protected override void Start()
        {
            ApplyContents();
            base.Start();
        }

        private void ApplyContents()
        {
            var items = GetItems();
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i] as MassivePickerItem;
                if (item != null)
                {
                    item.gameObject.SetActive(i < _itemCount);
                    if (i < _itemCount)
                    {
                        item.SetItemContents(this, i);
                    }
                }
            }
        }
    }
}
