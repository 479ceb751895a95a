/*
 * Forwards Play and Stop to the serialized CRIPlayer and does nothing while no target is assigned.
 */
using UnityEngine;

public class EventBridge : MonoBehaviour
{	
	[SerializeField] private CRIPlayer _target;	
    public void Play () 
    {
		if (_target == null)
		{
			return;
		}
		_target.Play();
	}

    public void Stop () 
    {
        if (_target == null)
        {
            return;
        }
		_target.Stop();
	}
}
