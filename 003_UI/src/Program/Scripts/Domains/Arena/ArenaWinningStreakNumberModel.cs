/*
 * Wraps a win-streak count; only the constructor sets it, because the setter is private.
 */
namespace Program.Scripts.Domains.Arena
{
    public class ArenaWinningStreakNumberModel
    {
        public ArenaWinningStreakNumberModel(int winningStreakNumber)
        {
            WinningStreakNumber = winningStreakNumber;
        }

        public int WinningStreakNumber { get; private set; }
    }
}
