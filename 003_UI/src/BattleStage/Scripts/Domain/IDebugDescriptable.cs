/*
 * Anything that can give a text description of itself for debugging.
 */
namespace BattleStage.Scripts.Domain
{
    public interface IDebugDescriptable
    {
        string DebugDescription { get; }
    }
}
