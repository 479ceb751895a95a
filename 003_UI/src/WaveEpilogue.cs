/*
 * Defines a wave that is ready and ended as soon as it is reached, so the controller finalizes it
 * on its first update; its methods only log, and ResetEnd does nothing.
 */
using UnityEngine;

public class WaveEpilogue : IWave
{
    public WaveEpilogue()
    {
    }

    public bool IsInitialized
    {
        get { return true; }
    }

    public bool IsEnd
    {
        get { return true; }
    }

    public void Initialize()
    {
        Debug.Log(ToString() + "::Initialize()");
    }

    public void WaveFinalize()
    {
        Debug.Log(ToString() + "::WaveFinalize()");
    }

    public void Update()
    {
        Debug.Log(ToString());
    }

    public void ResetEnd()
    {
    }
}
