/*
 * Forwards requests for a guild's history to the repository through one lazily created instance.
 * The history list is returned exactly as the repository provides it, with no filtering, sorting
 * or caching in between.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.History;
using UniRx;

namespace Program.Scripts.Components.Guild.History
{
    public class GuildHistoryComponent
    {
        private static GuildHistoryComponent _instance;
        private readonly IGuildHistoryRepository _repository;

        GuildHistoryComponent(IGuildHistoryRepository repository)
        {
            _repository = repository;
        }
        
        public static GuildHistoryComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new GuildHistoryComponent(GuildHistoryRepository.GetInstance());
                return _instance;
            }
        }

        /// <summary>
        /// guildID is passed on unchanged, and every call makes a new repository request.
        /// </summary>
        public IObservable<List<GuildHistory>> GetHistories(uint guildID)
        {
            return _repository.GetHistories(guildID);
        }
    }
}
