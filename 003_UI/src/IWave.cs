/// <summary>
/// One stage of a battle that the WaveController runs in turn: prologue, the wave itself,
/// epilogue, scenario.
/// </summary>
public interface IWave
{
    bool IsInitialized { get; }

    bool IsEnd { get; }

    void Initialize();

    /// <summary>
    /// Called once per frame until IsEnd.
    /// </summary>
    void Update();

    void WaveFinalize();

    /// <summary>
    /// Lets the wave run again (after a continue).
    /// </summary>
    void ResetEnd();
}
