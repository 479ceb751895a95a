using BattleStage.Scripts.Controller;

/// <summary>
/// バトルタイムラインデータ
/// </summary>
public class BattleTimelineData
{
    public BattleTimelineData(int identifier, BattleUnit battleUnit, BattleStage.Scripts.Domain.Models.Timeline.TimelineEventType eventType)
    {
        Identifier = identifier;
        Unit = battleUnit;
        EventType = eventType;
    }

    /// <summary>
    /// 識別子
    /// </summary>
    public int Identifier { get; }
    /// <summary>
    /// ユニット
    /// </summary>
    public BattleUnit Unit { get; }
    /// <summary>
    /// イベント種別
    /// </summary>
    public BattleStage.Scripts.Domain.Models.Timeline.TimelineEventType EventType { get; }

    public UI.Scripts.Parts.BattleTimeline.ImageType ImageType
    {
        get
        {
            // In PvP an enemy is another player, so it gets the Rival image in place of the Enemy
            // image.
            if (BattleController.Instance.Type == Program.Scripts.Domains.Battle.BattleType.PvP && Unit.IsEnemy)
            {
                return UI.Scripts.Parts.BattleTimeline.ImageType.Rival;
            }

            // Outside PvP, or for a unit on the player side, only IsEnemy decides between the
            // Enemy and Player images.
            return (Unit.IsEnemy) ? UI.Scripts.Parts.BattleTimeline.ImageType.Enemy : UI.Scripts.Parts.BattleTimeline.ImageType.Player;
        }
    }

    /// <summary>
    /// タイムラインイベントからの暗黙の型キャスト
    /// </summary>
    public static implicit operator BattleTimelineData(BattleStage.Scripts.Domain.Models.Timeline.TimelineEvent timelineEvent)
    {
        // The timeline event's ID becomes the identifier that later removal events use to match
        // this entry.
        var identifier = timelineEvent.ID.Value;
        // The unit is looked up when the cast runs, so the cast depends on that unit being
        // findable at that moment.
        var unit = BattleUnit.FindByID(timelineEvent.UnitID);
        var eventType = timelineEvent.EventType;
        return new BattleTimelineData(identifier, unit, eventType);
    }
}
