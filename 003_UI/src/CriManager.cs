/*
 * Keeps the first CRIManager across scene loads; any later instance destroys its own GameObject.
 */
using UnityEngine;

public class CRIManager : MonoBehaviour
{
	protected static CRIManager instance;

	// Use this for initialization
	protected void Awake()
	{
		// シングルトンなので、既に存在したら消す
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
