/*
 * Runs guild searches through a GuildLoader. On the first call, GetInstance builds its own
 * GuildLoader over GuildHttp and the shared ApiClient, separate from the loader held by
 * GuildRepository, and reuses it afterwards. Search flattens the criteria object into loader
 * arguments, while SearchRecommend takes none.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.Guild;
using Program.Scripts.Infrastructures.Loaders.Guild;
using UniRx;

namespace Program.Scripts.Domains.Guild.GuildSearch
{
    public class GuildSearchRepository : IGuildSearchRepository
    {
        private readonly GuildLoader _guildLoader;
        private static GuildSearchRepository _instance;

        private GuildSearchRepository(GuildLoader guildLoader)
        {
            _guildLoader = guildLoader;
        }

        public static GuildSearchRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new GuildSearchRepository(
                new GuildLoader(new GuildHttp(ApiClient.GetInstance()))
            );
            
            return _instance;
        }
        
        public IObservable<List<SearchedGuild>> Search(GuildSearchCriteria guildSearchCriteria)
        {
            var searchGuildName = guildSearchCriteria.GuildName;
            // The three enums are cast to int here, so the loader receives their numeric values,
            // not the enum types.
            var playStyle = (int)guildSearchCriteria.PlayStyle;
            var activityTime = (int)guildSearchCriteria.ActivityTime;
            var autoApprove = (int)guildSearchCriteria.AutoApprove;
            var includeMaxCapacity = guildSearchCriteria.IncludeMaxCapacity;
            
            return _guildLoader.Search(searchGuildName, playStyle, activityTime, autoApprove ,includeMaxCapacity);
        }

        public IObservable<List<SearchedGuild>> SearchRecommend()
        {
            return _guildLoader.SearchRecommend();
        }
    }
}
