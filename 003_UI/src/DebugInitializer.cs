using UnityEngine;


/// <summary>
/// Holds a serialized port value; Start does nothing with it.
/// </summary>
public class DebugInitializer : MonoBehaviour
{
    [SerializeField] private int _cudlrServerPort = 58843;

    // Start is called before the first frame update
    void Start()
    {
    }
}
