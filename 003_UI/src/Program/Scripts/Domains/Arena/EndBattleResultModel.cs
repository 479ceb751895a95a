/*
 * Carries the outcome of ending an arena match. It holds the rank before and after, the PvP
 * points, the win streak, the game, win and loss counts, and an optional Error. Type derives the
 * result kind from Error alone: no error means Success, code 1001 means Invalid, and any other
 * code means Unknown.
 */
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Domains.Arena
{
    public class EndBattleResultModel
    {
        /// <summary>
        /// The server error code that Type maps to EndBattleResultType.Invalid.
        /// </summary>
        private const uint ERROR_CODE_ENTER_RANKING_PERIOD = 1001;

        public EndBattleResultModel(
            ArenaRankModel before,
            ArenaRankModel after,
            int pvpPoint,
            ArenaWinningStreakNumberModel arenaWinningStreakNumber,
            int gameCount,
            int winCount,
            int loseCount,
            Error error)
        {
            Before = before;
            After = after;
            PvPPoint = pvpPoint;
            ArenaWinningStreakNumber = arenaWinningStreakNumber;
            GameCount = gameCount;
            WinCount = winCount;
            LoseCount = loseCount;
            Error = error;
        }

        public ArenaRankModel Before { get; }
        public ArenaRankModel After { get; }
        public Error Error { get; }
        public int PvPPoint { get; }
        public ArenaWinningStreakNumberModel ArenaWinningStreakNumber { get; }
        public int GameCount { get; }
        public int WinCount { get; }
        public int LoseCount { get; }

        public EndBattleResultType Type
        {
            get
            {
                // A null Error counts as success whatever the other fields hold.
                if (Error == null)
                {
                    return EndBattleResultType.Success;
                }

                // For example, an Error with code 500 falls to the default branch and gives
                // Unknown.
                switch (Error.Code)
                {
                    case ERROR_CODE_ENTER_RANKING_PERIOD:
                        return EndBattleResultType.Invalid;
                    default:
                        return EndBattleResultType.Unknown;
                }
            }
        }
    }
}
