/*
 * Snapshot of one side of a match's ranking change: ranking points, class ID and class name, all
 * fixed at construction.
 */
using Program.Scripts.Domains.Arena;
using UI.Scripts.Interfaces.Arena;

namespace UI.Scripts.PageViewModels.Arena
{
    public class EndMatchRankingResultViewModel : IEndMatchRankingResultViewModel
    {
        public EndMatchRankingResultViewModel(int rankingPoint, ClassID classId, ClassName className)
        {
            RankingPoint = rankingPoint;
            ClassID = classId;
            ClassName = className;
        }

        public int RankingPoint { get; }
        
        public ClassID ClassID { get; }
        
        public ClassName ClassName { get; }
    }
}
