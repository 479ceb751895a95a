/*
 * On Awake, passes the ScrollRect found on this object or its children, with this component, to
 * DeactivateOneFrame.
 */
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

public class PreventAutoScroll : MonoBehaviour
{
    void Awake()
    {
        var scroll = GetComponentInChildren<ScrollRect>();
        scroll.DeactivateOneFrame(this);
    }
}
