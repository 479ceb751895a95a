using UnityEngine;

public class CRIPlayerTest : MonoBehaviour
{
    // For Test
    [SerializeField] private CRIPlayer _test;
    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

    public void Play()
    {
        // _test must be assigned in the inspector.
        _test.Play();
    }
}
