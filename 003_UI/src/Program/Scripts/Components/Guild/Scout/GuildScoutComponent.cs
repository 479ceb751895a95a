/*
 * Handles guild scouting through one lazily created instance over the repository's shared
 * instance. It can send a scout, list a guild's scouts, cancel one scout or cancel them all. Each
 * method forwards its arguments unchanged and returns the repository's observable as is.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.GuildScout;
using UniRx;

namespace Program.Scripts.Components.Guild.Scout
{
    public class GuildScoutComponent
    {
        private static GuildScoutComponent _instance;
        private readonly IGuildScoutRepository _repository;

        GuildScoutComponent(IGuildScoutRepository repository)
        {
            _repository = repository;
        }
        
        public static GuildScoutComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new GuildScoutComponent(GuildScoutRepository.GetInstance());
                return _instance;
            }
        }

        /// <summary>
        /// Forwards to the repository's Scout. The guild ID is a uint and the target game user ID
        /// an int, matching the repository signature.
        /// </summary>
        public IObservable<ScoutGameUserResult> Scount(uint guildID, int gameUserID)
        {
            return _repository.Scout(guildID, gameUserID);
        }

        /// <summary>
        /// Calls the repository's guild-side list, so the entries describe users scouted by this
        /// guild.
        /// </summary>
        public IObservable<List<ScoutInfoOfGameUser>> GetScoutList(uint guildID)
        {
            return _repository.GetScoutListForGuild(guildID);
        }
        
        /// <summary>
        /// A cancel takes a whole ScoutInfoOfGameUser entry, the type GetScoutList emits, rather
        /// than a bare ID.
        /// </summary>
        public IObservable<CancelScoutResult> CancelScout(uint guildID, ScoutInfoOfGameUser scoutInfoOfGameUser)
        {
            return _repository.CancelScout(guildID, scoutInfoOfGameUser);
        }

        /// <summary>
        /// Cancels every outstanding scout of the guild in a single repository request.
        /// </summary>
        public IObservable<CancelScoutResult> CancelAllScout(uint guildID)
        {
            return _repository.CancelAllScout(guildID);
        }
    }
}
