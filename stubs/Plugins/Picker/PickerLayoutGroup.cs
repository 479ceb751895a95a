// Stand-in for the Picker plug-in (namespace Picker): the layout of the picker's content. Setting
// the layout can be locked for a frame; a request made while locked runs once on unlock.
using UnityEngine;

namespace Picker
{
    public class PickerLayoutGroup : MonoBehaviour
    {
        private int _lockCount;
        private bool _dirty;

        public int LayoutCount { get; private set; }

        public void LockSetLayout()
        {
            _lockCount++;
        }

        public void UnlockSetLayoutAndUpdateIfDirty()
        {
            if (_lockCount > 0)
            {
                _lockCount--;
            }
            if (_lockCount == 0 && _dirty)
            {
                _dirty = false;
                LayoutCount++;
            }
        }

        public void SetLayoutHorizontal()
        {
            SetLayout();
        }

        public void SetLayoutVertical()
        {
            SetLayout();
        }

        private void SetLayout()
        {
            if (_lockCount > 0)
            {
                _dirty = true;
                return;
            }
            LayoutCount++;
        }
    }
}
