/*
 * Converts a server history list into domain entries. Only each item's detail text is kept, in the
 * server's order.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.History;
using System.Linq;

namespace Program.Scripts.Infrastructures.Factories.Guild.History
{
    public class GuildHistoryFactory
    {
        public static List<GuildHistory> Make(App.Models.GuildHistoryList guildHistoryListModel)
        {
            var guildHistoryModel = guildHistoryListModel.items;
            // An empty items list yields an empty result.
            return guildHistoryModel.Select(MakeGuildHistory).ToList();

        }

        private static GuildHistory MakeGuildHistory(App.Models.GuildHistory guildHistoryModel)
        {
            var detailText = guildHistoryModel.detailText;
            return new GuildHistory(detailText);
        }
    }
}
