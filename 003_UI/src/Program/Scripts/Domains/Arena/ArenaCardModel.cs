/*
 * Immutable ranking-card row: the constructor copies nine values into properties, and only ID has
 * no setter at all.
 */
using Program.Scripts.Domains.GameUser;

namespace Program.Scripts.Domains.Arena
{
    /// <summary>
    /// ランキングカードの情報をまとめています
    /// </summary>
    public class ArenaCardModel
    {

        public ArenaCardModel(
            ID id,
            int rank,
            string userIconID,
            string userName,
            string guildName,
            string className,
            int classID,
            int rankingPoint,
            bool isSelf)
        {
            ID = id;
            Rank = rank;
            // The userIconID argument is stored as CharacterIconID.
            CharacterIconID = userIconID;
            UserName = userName;
            GuildName = guildName;
            this.ClassName = className;
            this.ClassID = classID;
            RankingPoint = rankingPoint;
            IsSelf = isSelf;
        }

        /// <summary>
        /// Get-only, so it can be assigned only in the constructor; the other properties have
        /// private setters that nothing in the class uses after construction.
        /// </summary>
        public ID ID { get; }
        public int Rank { get; private set; }
       
        public string CharacterIconID { get; private set; }
        public string UserName { get; private set; }

        public string GuildName { get; private set; }
        public string ClassName { get; private set; }

        public int ClassID { get; private set; }
        public int RankingPoint { get; private set; }

        /// <summary>
        /// Passed in by the caller rather than worked out here from ID.
        /// </summary>
        public bool IsSelf { get; private set; }
    }
}
