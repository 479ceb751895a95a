/*
 * Turns the list of guild join entries into domain entries. Each entry's ID is paired with a guild
 * summary built by ListableGuildFatory, and the server's order is kept.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using System.Linq;

namespace Program.Scripts.Infrastructures.Factories.Guild.JoinRequest
{
    public class EntryInfoOfGuildListFactory
    {
        public static List<EntryInfoOfGuild> Make(EntryGuildList dto)
        {
            var entryGuild = dto.entryGuild;

            return entryGuild.Select(MakeEntryInfoOfGuild).ToList();
        }
        
        private static EntryInfoOfGuild MakeEntryInfoOfGuild(EntryGuild entryGuild)
        {
            var entryId = entryGuild.ID;
            var listableGuild = entryGuild.listableGuild;
            // The guild summary is converted the same way as in search and scout lists.
            var listableGuildModel = ListableGuildFatory.Make(listableGuild);
            var entryInfoOfGuild = new EntryInfoOfGuild(entryId, listableGuildModel);
            
            return entryInfoOfGuild;
        }
    }
}
