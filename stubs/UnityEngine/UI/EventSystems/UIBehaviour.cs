// Stand-in for Unity's UI (UnityEngine.EventSystems): the base of every UI component.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        // The life-cycle methods are virtual so that UI components and the project's subclasses
        // can extend them; the engine stand-in calls them like any MonoBehaviour's.
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
