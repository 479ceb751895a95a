/*
 * Reads a guild's icon list and marks icons as read through one lazily created instance over the
 * repository's shared instance. Marking takes a GuildIconList, the same type that GetIconList
 * emits, along with the guild ID. Both calls forward their arguments without change.
 */
using System;
using Program.Scripts.Components.Inspection;
using Program.Scripts.Domains.Guild.GuildIcon;
using UniRx;

namespace Program.Scripts.Components.Guild.Icon
{
    public class GuildIconComponent
    {
        private static GuildIconComponent _instance;
        private readonly IGuildIconRepository _repository;

        GuildIconComponent(IGuildIconRepository repository)
        {
            _repository = repository;
        }
        
        public static GuildIconComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new GuildIconComponent(GuildIconRepository.GetInstance());
                return _instance;
            }
        }

        public IObservable<GuildIconList> GetIconList(uint guildID)
        {
            return _repository.GetIconList(guildID);
        }

        /// <summary>
        /// The repository decides which icons in the given list count as read; this method adds no
        /// logic.
        /// </summary>
        public IObservable<Unit> MarkGuildIconAsRead(uint guildID, GuildIconList guildIconList)
        {
            return _repository.MarkGuildIconAsRead(guildID, guildIconList);
        }
    }
}
