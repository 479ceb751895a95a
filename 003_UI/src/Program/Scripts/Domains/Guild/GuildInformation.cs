namespace Program.Scripts.Domains.Guild
{
    /// <summary>
    /// ギルド情報
    /// </summary>
    public class GuildInformation
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="iconID">アイコンID</param>
        /// <param name="iconResourceID">アイコンリソースID</param>
        /// <param name="guildID">ギルドID</param>
        /// <param name="name">ギルド名</param>
        public GuildInformation(int iconID, string iconResourceID, uint guildID, string name)
        {
            // Stored as given; note that the property name is spelled IconResouceID.
            IconID = iconID;
            IconResouceID = iconResourceID;
            GuildID = guildID;
            Name = name;
        }

        /// <summary>アイコンID</summary>
        public int IconID { get; }
        /// <summary>アイコンリソースID</summary>
        public string IconResouceID { get; }
        /// <summary>ギルドID</summary>
        public uint GuildID { get; }
        /// <summary>ギルド名</summary>
        public string Name { get; }
    }
}
