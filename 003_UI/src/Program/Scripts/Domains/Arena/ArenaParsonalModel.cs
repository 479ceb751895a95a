/*
 * Holds one player's arena standing for display: class, class name, ranking points, points still
 * needed for the next class, overall rank and game totals. The constructor stores every value as
 * given and exposes it through get-only properties. It also wraps the class ID and the win streak
 * in their own small models.
 */
namespace Program.Scripts.Domains.Arena
{
    public class ArenaParsonalModel
    {
        public ArenaParsonalModel(
            bool isBeginnerClass,
            int arenaClassID,
            int winningStreakNumber,
            string arenaClassName,
            int rankingPoint,
            int needRPForNextArenaClass,
            int totalRank,
            int totalGameCount,
            int totalWinGameCount,
            int totalLoseGameCount)
        {
            IsBeginnerClass = isBeginnerClass;
            // The raw class ID is only handed to ArenaClassIconModel; this object keeps no
            // separate copy of the number.
            ArenaClassIconModel = new ArenaClassIconModel(arenaClassID);
            ArenaWinningStreakNumberModel = new ArenaWinningStreakNumberModel(winningStreakNumber);
            ArenaClassName = arenaClassName;
            RankingPoint = rankingPoint;
            NeedRPForNextArenaClass = needRPForNextArenaClass;
            TotalRank = totalRank;
            TotalGameCount = totalGameCount;
            TotalWinGameCount = totalWinGameCount;
            TotalLoseGameCount = totalLoseGameCount;
        }

        public bool IsBeginnerClass { get; }
        public ArenaClassIconModel ArenaClassIconModel { get; }
        public ArenaWinningStreakNumberModel ArenaWinningStreakNumberModel { get; }
        public string ArenaClassName { get; }
        public int RankingPoint { get; }
        public int NeedRPForNextArenaClass { get; }
        public int TotalRank { get; }
        public int TotalGameCount { get; }
        public int TotalWinGameCount { get; }
        public int TotalLoseGameCount { get; }
    }
}
