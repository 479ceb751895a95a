/*
 * Read-only summary of arena standing: icon ID, class name, rank points and overall rank, all
 * get-only and set in the constructor.
 */
namespace Program.Scripts.Domains.Arena
{
    public class ArenaInformation
    {
        public ArenaInformation(
            int iconID,
            string className,
            int rankPoint,
            int overallRank)
        {
            this.IconID = iconID;
            this.ClassName = className;
            this.RankPoint = rankPoint;
            this.OverallRank = overallRank;
        }

        public int IconID { get; }
        public string ClassName { get; }
        public int RankPoint { get; }
        public int OverallRank { get; }
    }
}
