/*
 * On Start, instantiates the assigned prefab as a child of this object and, if the instance has a
 * Script_SpriteStudio_Root, links it back here.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class Script_SpriteStudio_ControlPrefab : MonoBehaviour
{
	public Script_SpriteStudio_ManagerDraw InstanceManagerDraw;
	public Object PrefabUnderControl;

	public Script_SpriteStudio_ControlPrefab()
	{
	}

	// Use this for initialization
	void Start()
	{
		if(null != PrefabUnderControl)
		{
			GameObject hInstance = (GameObject)Library_SpriteStudio.Miscellaneousness.Asset.PrefabInstantiateChild(gameObject, (GameObject)PrefabUnderControl);
			if(null != hInstance)
			{
			    Script_SpriteStudio_Root hScriptControl = hInstance.GetComponent<Script_SpriteStudio_Root>();
			    if(null != hScriptControl)
			    {
				    hScriptControl.InstanceGameObjectControl = gameObject;
                    // A draw manager already set on the instance is kept; this one is given only
                    // when none is set.
                    if(null == hScriptControl.InstanceManagerDraw)
                    {
                        hScriptControl.InstanceManagerDraw = InstanceManagerDraw;
                    }
                }
			}
		}
	}
}
