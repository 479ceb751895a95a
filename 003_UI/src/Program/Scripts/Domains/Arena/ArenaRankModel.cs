/*
 * Pairs a ranking point total with a typed class ID and class name; EndBattleResultModel holds one
 * for before a match and one for after.
 */
namespace Program.Scripts.Domains.Arena
{
    public class ArenaRankModel
    {
        public ArenaRankModel(int rankingPoint, ClassID classId, ClassName className)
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
