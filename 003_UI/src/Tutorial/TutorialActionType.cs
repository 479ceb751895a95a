/*
 * Action kinds a tutorial step can carry: waiting on clicks, time or page animations, drawing
 * overlays, navigation, ADV, movie and gacha playback, save points, and scripted battle progress
 * up to a turn, wave or battle end.
 */
namespace Tutorial
{
    /// <summary>
    /// 新しいTutorialActionを追加した場合は、TutorialActionTypeを追加したのち、TutorialScenePresenter.ProcessTutorialStep()を拡張すること。
    /// </summary>
    public enum TutorialActionType
    {
        /// <summary>
        /// Undefined is the first member, so it is the default value of the enum.
        /// </summary>
        Undefined,
        AwaitClick,
        BattleEnableEnemySkill,
        BattleHighlightAvatar,
        BattlePlayToEndBattle,
        BattlePlayToEndTurn,
        BattlePlayToNextWeakHit,
        BattlePlayToOracleAssistAvailable,
        BattlePlayToStartTurn,
        BattleTargetEnemy,
        DefineBattle,
        DrawArrow,
        DrawGreyFilter,
        Hide,
        Highlight,
        Navigate,
        PlayADV,
        PlayMovie,
        SavePoint,
        Show,
        ShowGachaResult,
        ShowMessageWindow,
        WaitForPageInAnimation,
        WaitForPageOutAnimation,
        WaitMilliSeconds,
        BattlePlayToEndWave
    }

    
}
