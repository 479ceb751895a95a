/*
 * One ranking snapshot: a ranking point with the arena ClassID and ClassName value types.
 */
using Program.Scripts.Domains.Arena;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IEndMatchRankingResultViewModel
    {
        int RankingPoint { get; }
        ClassID ClassID { get; }
        ClassName ClassName { get; }
    }
}
