/*
 * Immutable guild summary implementing IGuildCardData. The constructor copies its six arguments
 * into read-only properties and validates none of them, so null strings pass through unchanged,
 * and so does a total member count above the maximum.
 */
using UI.Scripts.PageViewModels.Guild;

namespace Program.Scripts.Domains.Guild
{
    public class ListableGuild : IGuildCardData
    {
        public ListableGuild(
            uint id, 
            string name, 
            string masterName, 
            string iconResourceId, 
            uint totalMemberCount, 
            uint maxMemberCount)
        {
            ID = id;
            Name = name;
            MasterName = masterName;
            IconResourceID = iconResourceId;
            TotalMemberCount = totalMemberCount;
            MaxMemberCount = maxMemberCount;
        }

        public uint ID { get; }
        public string Name { get; }
        public string MasterName { get; }
        public uint TotalMemberCount { get; }
        public uint MaxMemberCount { get; }
        public string IconResourceID { get; }
    }
}
