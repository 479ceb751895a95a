using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// The view of the short loading layer. Hide takes it off the screen while the layer itself
    /// stays until LoadingShortTransition.EndLoading destroys it (the adventure scenes hide it as
    /// soon as their engine has loaded and end it when the episode ends).
    /// </summary>
    public class LoadingShortView : MonoBehaviour
    {
        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
