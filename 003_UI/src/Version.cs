/*
 * ScriptableObject asset holding the version string and one build number per store.
 */
using UnityEngine;

public class Version: ScriptableObject {

    public string ApplicationVersion;
    public int AppStoreBuild;
    public int GooglePlayStoreBuild;
    public int TorvatraGameStoreBuild;
}
