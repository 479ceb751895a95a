/*
 * Turns the list of scouting guilds into domain scout entries. Each scout record's ID is paired
 * with a guild summary built by ListableGuildFatory, and the server's order is kept.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildScout;

using System.Linq;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
namespace Program.Scripts.Infrastructures.Factories.Guild.Scout
{
    public class ScoutInfoOfGuildFactory
    {
        public static List<ScoutInfoOfGuild> Make(ScoutedGuildList dto)
        {
            var scoutedGuild = dto.scoutedGuild;

            return scoutedGuild.Select(MakeScountInfoOfGuild).ToList();
        }
        
        private static ScoutInfoOfGuild MakeScountInfoOfGuild(ScoutedGuild scoutedGuildModel)
        {
            var entryId = scoutedGuildModel.ID;
            var listableGuild = scoutedGuildModel.listableGuild;
            // The guild summary is converted the same way as in the search and join-request lists.
            var listableGuildModel = ListableGuildFatory.Make(listableGuild);
            var scoutInfoOfGuild = new ScoutInfoOfGuild(entryId, listableGuildModel);
            
            return scoutInfoOfGuild;
        }
    }
}
