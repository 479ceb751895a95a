using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Domains.Guild.GuildMembers;
using UniRx;

namespace Program.Scripts.Components.Guild.JoinRequest
{
    /// <summary>
    /// Guild-side view of join requests: listing, approving and refusing applicants for a given
    /// guild.
    /// </summary>
    public class GuildJoinRequestComponent
    {
        private static GuildJoinRequestComponent _instance;
        private readonly IGuildJoinRequestRepository _repository;

        GuildJoinRequestComponent(IGuildJoinRequestRepository repository)
        {
            _repository = repository;
        }
        
        public static GuildJoinRequestComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new GuildJoinRequestComponent(GuildJoinRequestRepository.GetInstance());
                return _instance;
            }
        }

        public IObservable<List<EntryInfoOfGameUser>> GetEntryList(uint guildID)
        {
            return _repository.GetEntryList(guildID);
        }

        public IObservable<ApproveGuildEntryResult> Approve(uint guildID, EntryInfoOfGameUser entryInfoOfGameUser)
        {
            return _repository.Approve(guildID, entryInfoOfGameUser);
        }

        public IObservable<RefuseGuildEntryResult> Refuse(uint guildID, EntryInfoOfGameUser entryInfoOfGameUser)
        {
            return _repository.Refuse(guildID, entryInfoOfGameUser);
        }

        public IObservable<RefuseGuildEntryResult> RefuseAll(uint guildID)
        {
            return _repository.RefuseAll(guildID);
        }
    }

    /// <summary>
    /// Player-side view of join requests: the player's own requests to guilds.
    /// </summary>
    public class GuildJoinRequestForGameUserComponent
    {
        private static GuildJoinRequestForGameUserComponent _instance;
        private readonly IGuildJoinRequestForGameUserRepository _repository;

        GuildJoinRequestForGameUserComponent(IGuildJoinRequestForGameUserRepository repository)
        {
            _repository = repository;
        }
        
        public static GuildJoinRequestForGameUserComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new GuildJoinRequestForGameUserComponent(GuildJoinRequestForGameUserRepository.GetInstance());
                return _instance;
            }
        }

        public IObservable<List<EntryInfoOfGuild>> GetEntryList()
        {
            return _repository.GetEntryList();
        }

        public IObservable<RequestGuildEntryResult> Entry(uint guildID)
        {
            return _repository.Entry(guildID);
        }

        public IObservable<CancelGuildEntryResult> CancelEntry(int guildEntryID)
        {
            return _repository.CancelEntry(guildEntryID);
        }

        public IObservable<CancelGuildEntryResult> CancelAllEntry()
        {
            return _repository.CancelAllEntry();
        }

        /// <summary>
        /// The AsyncSubject keeps the result, so subscribers that arrive after the list has loaded
        /// still get it. If GetEntryList errors, the subject never completes, because only OnNext
        /// is handled.
        /// </summary>
        public IObservable<bool> IsEntered(uint guildID)
        {
            var subject = new AsyncSubject<bool>();
            GetEntryList()
                .Subscribe(entryList =>
                {
                    // A guild counts as entered if any entry matches, so duplicate entries still
                    // give true.
                    var isEntered = entryList.Exists(entryInfoOfGuild =>
                        entryInfoOfGuild.GuildID == guildID);
                    subject.OnNext(isEntered);
                    subject.OnCompleted();
                });
            return subject;
        }

        /// <summary>
        /// Emits null when the player has no entry for that guild, because FirstOrDefault gives
        /// null for a missing reference element. Subscribers must check for null.
        /// </summary>
        public IObservable<EntryInfoOfGuild> GetEntryToGuild(uint guildID)
        {
            var subject = new AsyncSubject<EntryInfoOfGuild>();
            GetEntryList()
                .Subscribe(entryList =>
                {
                    var entryInfoOfGuild = entryList.FirstOrDefault(entry =>
                        entry.GuildID == guildID);
                    subject.OnNext(entryInfoOfGuild);
                    subject.OnCompleted();
                }, subject.OnError);
            return subject;
        }
    }
}
