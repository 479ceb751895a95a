/*
 * Wraps the guild scout repository in one lazily created shared instance. Callers can list the
 * scouts the current game user has received, approve or refuse one, or refuse all of them.
 * AmIscouted and GetScountFromGuild reuse GetScoutList and search the fetched list by guild ID,
 * turning the repository stream into a single result.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Guild.GuildScout;
using UniRx;

namespace Program.Scripts.Components.Guild.Scout
{
    public class GuildScoutForGameUserComponent
    {
        private static GuildScoutForGameUserComponent _instance;
        
        private readonly IGuildScoutRepository _repository;
        
        private GuildScoutForGameUserComponent(
            IGuildScoutRepository repository
        )
        {
            _repository = repository;
        }
        
        /// <summary>
        /// Created on first access from the repository's shared instance, with no locking, and
        /// reused after that.
        /// </summary>
        public static GuildScoutForGameUserComponent Instance => _instance ?? (_instance = new GuildScoutForGameUserComponent(GuildScoutRepository.GetInstance()));        

        public IObservable<List<ScoutInfoOfGuild>> GetScoutList()
        {
            return _repository.GetScoutListForGameUser();
        }
        
        public IObservable<ApprovedScoutResult> ApproveScout(ScoutInfoOfGuild scoutInfoOfGuild)
        {        
            return _repository.ApproveScout(scoutInfoOfGuild);
        }
        
        public IObservable<RefusedScoutResult> RefuseScout(ScoutInfoOfGuild scoutInfoOfGuild)
        {
            return _repository.RefuseScout(scoutInfoOfGuild);   
        }     
        
        public IObservable<RefusedScoutResult> RefuseAllScout()
        {
            return _repository.RefuseAllScout();   
        }
        
        public IObservable<bool> AmIscouted(uint guildID)
        {        
            // An AsyncSubject replays its final value, so a subscriber that arrives after the
            // fetch has finished still gets the answer. The subscription below starts the fetch
            // even if nobody ever subscribes to the result.
            var subject = new AsyncSubject<bool>();
            GetScoutList()
                .Subscribe(souctList =>
                {
                    var searchResult = souctList.Exists(scoutInfoOfGuild => scoutInfoOfGuild.GuildID == guildID);
                    // An empty list gives false. If the fetch errors, the error is passed on
                    // to subscribers.
                    subject.OnNext(searchResult);
                    // Completing here fixes the answer: if the list stream emits again, the
                    // completed AsyncSubject ignores it, so only the first list counts.
                    subject.OnCompleted();
                }, subject.OnError);
            return subject;                
        }
        
        /// <summary>
        /// Emits the scout from the given guild, or null when there is none. Like AmIscouted, the
        /// fetch starts at once and errors are passed on.
        /// </summary>
        public IObservable<ScoutInfoOfGuild> GetScountFromGuild(uint guildID)
        {        
            var subject = new AsyncSubject<ScoutInfoOfGuild>();
            GetScoutList()
                .Subscribe(souctList =>
                {
                    // When a guild appears more than once, the earliest match in list order wins.
                    var searchResult = souctList.FirstOrDefault(scoutInfoOfGuild => scoutInfoOfGuild.GuildID == guildID);
                    subject.OnNext(searchResult);
                    subject.OnCompleted();
                }, subject.OnError);
            return subject;                
        }
    }
}
