// Stand-in for Unity's UI (UnityEngine.EventSystems): the scene's event system, which holds the
// selected object. There is no real pointer here; the start and tests send pointer events
// through ExecuteEvents.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private GameObject _currentSelected;
        private bool _selecting;

        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject
        {
            get { return _currentSelected; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (current == null)
            {
                current = this;
            }
        }

        protected override void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A handler that selects again while the selection changes is ignored.
            if (_selecting || selected == _currentSelected)
            {
                return;
            }
            _selecting = true;
            ExecuteEvents.Execute(_currentSelected, pointer, ExecuteEvents.deselectHandler);
            _currentSelected = selected;
            ExecuteEvents.Execute(_currentSelected, pointer, ExecuteEvents.selectHandler);
            _selecting = false;
        }
    }
}
