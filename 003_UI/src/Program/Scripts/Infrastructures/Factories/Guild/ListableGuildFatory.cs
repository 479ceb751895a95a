/*
 * Copies a server guild summary field by field into a domain ListableGuild, which the search,
 * entry and scout factories share.
 */
using Program.Scripts.Domains.Guild;

namespace Program.Scripts.Infrastructures.Factories.Guild
{
    public class ListableGuildFatory
    {
        public static ListableGuild Make(App.Models.ListableGuild dto)
        {
            var id = dto.ID;
            var name = dto.name;
            var masterName = dto.masterName;
            var totalMemberCount = dto.totalMemberCount;
            var maxMemberCount = dto.maxMemberCount;
            var iconResourceId = dto.iconResourceId;
            // The constructor takes iconResourceId before the two member counts.
            return new ListableGuild(id, name, masterName,iconResourceId, totalMemberCount, maxMemberCount);
        }
    }
}
