/*
 * Loads guild member lists and records in each list which member is the current user. It also
 * removes members and changes their posts. Each load runs as a coroutine that starts FindMyself
 * and the member request together, waits for both, then calls SetMyGameUserID with the user's ID
 * before emitting the list and completing. Loading one's own guild first waits for the current
 * guild, because its ID is needed. Expelling and leaving both delete the member by guild and
 * member ID. Post changes map to GuildPost.Master, SubMaster or None.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.History;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Guild
{
    public class GuildMemberComponent
    {
        private static GuildMemberComponent _instance;
        private readonly IGuildMemberRepository _repository;

        GuildMemberComponent(IGuildMemberRepository repository)
        {
            _repository = repository;
        }
        
        public static GuildMemberComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new GuildMemberComponent(GuildMemberRepository.GetInstance());
                return _instance;
            }
        }

        public IObservable<IGuildMembers> GetMyGuildMembers()
        {
            return Observable.FromCoroutine<IGuildMembers>((observer) => GetMyMembers(observer));
        }

        IEnumerator GetMyMembers(IObserver<IGuildMembers> observer)
        {
            Domains.GameUser.GameUser gameUser = null;
            IGuildMembers guildMembers = null;
            IGuild guild = null;

            // This must finish before the member request is built below, since guild.ID comes from
            // its result.
            yield return GuildComponent.Instance.GetCurrentGuild().StartAsCoroutine(_guild => guild = _guild);
            // Both coroutines are started here without yielding, so the two requests run
            // concurrently; the later yields only wait until both are done.
            var findMyselfCoroutine = GameUserComponent.Instance.FindMyself().Do((_gameUser) => gameUser = _gameUser)
                .StartAsCoroutine();
            var GetGuildMembersCoroutine= _repository.GetGuildMembers(guild.ID).Do((_guildMembers) => guildMembers = _guildMembers)
                .StartAsCoroutine();
            yield return findMyselfCoroutine;
            yield return GetGuildMembersCoroutine;
            // Both requests must have emitted by now; if either did not, its local stays null and
            // this line throws.
            guildMembers.SetMyGameUserID(gameUser.ID);
            observer.OnNext(guildMembers);
            observer.OnCompleted();
        }
        
        public IObservable<IGuildMembers> GetGuildMembers(uint guildID)
        {
            return Observable.FromCoroutine<IGuildMembers>((observer) => GetMembers(observer, guildID));
        }

        IEnumerator GetMembers(IObserver<IGuildMembers> observer, uint guildId)
        {
            Domains.GameUser.GameUser gameUser = null;
            IGuildMembers guildMembers = null;

            // FindMyself also refreshes HavingData as a side effect, so every member load updates
            // the holding limits as well.
            var findMyselfCoroutine = GameUserComponent.Instance.FindMyself().Do((_gameUser) => gameUser = _gameUser)
                .StartAsCoroutine();
            var GetGuildMembersCoroutine= _repository.GetGuildMembers(guildId).Do((_guildMembers) => guildMembers = _guildMembers)
                .StartAsCoroutine();
            yield return findMyselfCoroutine;
            yield return GetGuildMembersCoroutine;
            guildMembers.SetMyGameUserID(gameUser.ID);
            observer.OnNext(guildMembers);
            observer.OnCompleted();
        }

        /// <summary>
        /// Built on GetGuildMembers, so one call runs FindMyself twice: once in
        /// SelectGuildMemberOfMyself and once inside GetMembers.
        /// </summary>
        public IObservable<GuildMember> GetMyself(uint guildID)
        {
            return Observable.FromCoroutine<GuildMember>((observer) => SelectGuildMemberOfMyself(observer, guildID));
        }

        public IObservable<DeleteGuildMemberResult> Expulsion(uint guildID, uint guildMemberID)
        {
            return _repository.DeleteGuildMember(guildID, guildMemberID);
        }

        /// <summary>
        /// Same request as Expulsion; the two differ only in what the caller means by them.
        /// </summary>
        public IObservable<DeleteGuildMemberResult> Leave(uint guildID, uint guildMemberID)
        {
            return _repository.DeleteGuildMember(guildID, guildMemberID);
        }

        IEnumerator SelectGuildMemberOfMyself(IObserver<GuildMember> observer, uint guildId)
        {
            Domains.GameUser.GameUser gameUser = null;
            IGuildMembers guildMembers = null;
            var findMyselfCoroutine = GameUserComponent.Instance.FindMyself().Do((_gameUser) => gameUser = _gameUser)
                .StartAsCoroutine();
            // Goes through Instance.GetGuildMembers rather than the repository, so the list
            // already has the user's ID set when it arrives.
            var GetGuildMembersCoroutine= Instance.GetGuildMembers(guildId).Do((_guildMembers) => guildMembers = _guildMembers)
                .StartAsCoroutine();
            yield return findMyselfCoroutine;
            yield return GetGuildMembersCoroutine;
            // The lookup uses the whole user object, and whatever GetByGameUser returns is emitted
            // as is.
            var guildMember = guildMembers.GetByGameUser(gameUser);
            observer.OnNext(guildMember);
            observer.OnCompleted();
        }

        /// <summary>
        /// Sends GuildPost.Master for the given member. AppointSubMaster and ReleaseSubMaster use
        /// the same update with SubMaster and None.
        /// </summary>
        public IObservable<ChangeGuildResult> DelegateGuildMaster(uint guildID, uint guildMemberID)
        {
            return _repository.UpdateGuildMemberPost(guildID, guildMemberID, GuildPost.Master);

        }

        public IObservable<ChangeGuildResult> AppointSubMaster(uint guildID, uint guildMemberID)
        {
            return _repository.UpdateGuildMemberPost(guildID, guildMemberID, GuildPost.SubMaster);
        }

        public IObservable<ChangeGuildResult> ReleaseSubMaster(uint guildID, uint guildMemberID)
        {
            return _repository.UpdateGuildMemberPost(guildID, guildMemberID, GuildPost.None);
        }
    }
}
