// Stand-in for the UiEffect plug-in (namespace UiEffect): the gradient effect on a UI graphic. Nothing
// is drawn here; the component only keeps its enabled state, which the scripts toggle.
using UnityEngine;

namespace UiEffect
{
    public class GradientColor : MonoBehaviour
    {
    }
}
