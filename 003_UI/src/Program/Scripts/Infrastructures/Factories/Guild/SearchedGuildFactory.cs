/*
 * Converts guild search results into SearchedGuild entries. Each result gets its join status cast
 * by number, a guild summary from ListableGuildFatory and the entry id as sent.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.Guild.GuildSearch;
using System.Linq;

namespace Program.Scripts.Infrastructures.Factories.Guild
{
    public class SearchedGuildFactory
    {
        public static List<SearchedGuild> Make(SearchGuildList dto)
        {
            var searchGuildList = dto.searchGuild;

            return searchGuildList
                .Select(searchGuild =>
                {
                    // Same numbers: approveScout, requestEntry, abandonEntry.
                    var joinStatus = (JoinStatusType) searchGuild.status;
                    var listableGuildModel = ListableGuildFatory.Make(searchGuild.listableGuild);
                    // Copied as given whatever the status, so it has meaning only where the status
                    // refers to an entry.
                    var entryId = searchGuild.entryId;
                    return new SearchedGuild(joinStatus, listableGuildModel, entryId);
                }
                ).ToList();
        }
    }
}
