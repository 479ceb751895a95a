// Stand-in for the UI effect CircleOutline (an outline drawn round a text in a circle of copies). Nothing is
// drawn here; the component only keeps its enabled state, which the scripts toggle.
using UnityEngine;

public class CircleOutline : MonoBehaviour
{
}
