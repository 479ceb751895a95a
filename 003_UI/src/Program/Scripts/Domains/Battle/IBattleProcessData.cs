using UI.Scripts.PageTransitions.Battle;

namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// State kept while a battle runs. Retired is the only settable member and is set to true when
    /// a retire happens.
    /// </summary>
    public interface IBattleProcessData
    {
        /// <summary>
        /// リジュームに使われるかも知れない
        /// </summary>
        ProgressID ProgressId { get; }

        /// <summary>
        /// トランジションで使われる
        /// </summary>
        string PortlaitCharaResourceID { get; }

        /// <summary>
        /// Object passed across the page transition into the battle.
        /// </summary>
        IBattleTransitObject TransitObject { get; }

        /// <summary>
        /// リタイアが呼ばれた時に true
        /// → ユーザーのリトライ or ゲームの強制リトライにより
        /// </summary>
        bool Retired { get; set; }
    }
}
