/*
 * Holds inspector references to a sphere group, a sphere object and seven line objects, along with
 * a list of SphereRecord entries. SphereRecord is a plain data class whose constructor fills in
 * default values.
 */
using System.Collections.Generic;
using UnityEngine;

public class SphereEditorTest : MonoBehaviour {

    // sest in inspector scene
    public GameObject SphereGroup1;
    public GameObject Sphere;         // カスタムコンポーネントは止めます　球生成
    public GameObject SphereLineA;    // custommonobehaviorは止めます　LineText
    public GameObject SphereLineB;
    public GameObject SphereLineC;
    public GameObject SphereLineD;
    public GameObject SphereLineE;
    public GameObject SphereLineF;
    public GameObject SphereLineG;
    /// <summary>
    /// The initializer keeps the list non-null, so Start can loop over it even when nothing has
    /// been assigned.
    /// </summary>
    public List<SphereRecord> SphereRecordList = new List<SphereRecord>();

    // Use this for initialization
    void Start () {
        foreach(var s in SphereRecordList)
        {
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

public class SphereRecord
{
    public int Index;
    public int ConnectionSphereNo;
    public string SphereType;
    public string EffectType;

    /// <summary>
    /// A new record is connected to itself, since ConnectionSphereNo starts equal to Index, with
    /// type START and effect Sword.
    /// </summary>
    public SphereRecord(int index)
    {
        this.Index = index;
        this.ConnectionSphereNo = index;
        this.SphereType = "START";
        this.EffectType = "Sword";
    }
}
