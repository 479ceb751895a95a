namespace BattleStage.Scripts.Domain.Models
{
    /// <summary>
    /// Marks something that happened in the battle model; trigger handlers and snapshots pick
    /// events up by their type.
    /// </summary>
    public interface IDomainEvent
    {
    }
}
