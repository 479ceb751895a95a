/*
 * Gives one lazily created instance that passes guild searches straight to the guild search
 * repository. Search filters by the given criteria, and SearchRecommend asks for recommended
 * guilds with no criteria. Both return the repository's observable list unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.GuildSearch;
using UniRx;
namespace Program.Scripts.Components.Guild.Search
{
    public class GuildSearchComponent
    {
        private static GuildSearchComponent _instance;
        
        private readonly IGuildSearchRepository _repository;

        
        private GuildSearchComponent(IGuildSearchRepository repository) 
        {
            _repository = repository;
        }
                
        public static GuildSearchComponent Instance => _instance ?? (_instance = new GuildSearchComponent(GuildSearchRepository.GetInstance()));

        public IObservable<List<SearchedGuild>> Search(GuildSearchCriteria guildSearchCriteria)
        {
            return _repository.Search(guildSearchCriteria);
        }
        
        public IObservable<List<SearchedGuild>> SearchRecommend()
        {
            return _repository.SearchRecommend();
        }

    }
}
