/*
 * Read-only battle setup for a tutorial: player characters, enemies as a list of lists, oracle
 * assist data, a BGM file name and a list of background names.
 */
using System.Collections.Generic;
using Tutorial;

namespace Tutorial
{
    /// <summary>
    ///     ビューモデルに保持させるバトルのためのデータ。
    /// </summary>
    public interface ITutorialBattleData
    {
        List<UnitData> Characters { get; }
        List<List<UnitData>> Enemies { get; }
        OracleAssistData OracleAssist { get; }
        string BgmFile { get; }
        List<string> Backgrounds { get; }
    }
}
