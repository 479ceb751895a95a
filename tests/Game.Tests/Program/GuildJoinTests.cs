/*
 * Runs a guild join end to end against a local game server host. The player files a join request,
 * both the player's and the guild's entry lists show it, and the master's approval makes the
 * player a member. The guild is set up directly in the server store. The acting user is switched
 * by replacing the access token on the API client header.
 */
using System;
using System.Linq;
using App.Models;
using GameServer;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Infrastructures.Http.Guild.JoinRequest;
using Start;
using UniRx;
using UnityEngine;
using Xunit;

namespace Game.Tests.Program
{
    [Collection("engine loop")]
    public class GuildJoinTests
    {
        [Fact]
        public void JoinRequestIsListedOnBothSidesAndApprovalMakesAMember()
        {
            EngineLoop.Reset();
            using (var host = GameServerHost.StartNew())
            {
                Settings.Apply(host.BaseUrl);
                var store = host.Store;
                var master = store.Register("Master", "pw", null);
                var player = store.Register("Player", "pw", null);
                // Guild is written straight into the store with the master as its only member, so
                // no guild-creation call is needed.
                var guild = new GuildState { Id = store.NextId(), Name = "Guild", IconId = 1, MasterId = master.Id, Introduction = string.Empty, Message = string.Empty };
                guild.Members.Add(master.Id);
                store.Guilds.Add(guild.Id, guild);
                master.GuildId = guild.Id;
                master.GuildMemberType = (int) Post.PostType.Master;
                var forUser = new GuildJoinRequestForGameUserHttp(ApiClient.GetInstance());
                var forGuild = new GuildJoinRequestHttp(ApiClient.GetInstance());

                // Calls from here run as the player until the token is replaced.
                ApiClient.SetAccessTokenToHeader(store.IssueToken(player));
                var request = Await(forUser.Entry((uint) guild.Id));
                Assert.Equal(RequestedGuildEntryResultType.Success, request.Type);
                Assert.False(request.IsApproval);
                Assert.Equal((ulong) guild.Id, Await(forUser.GetEntryList()).Single().GuildID);

                ApiClient.SetAccessTokenToHeader(store.IssueToken(master));
                var entry = Await(forGuild.GetEntryList((uint) guild.Id)).Single();
                Assert.Equal(player.Id, entry.GameUserID.Value);
                Assert.Equal(ApproveGuildEntryResultType.Success, Await(forGuild.Approve((uint) guild.Id, entry.ID)).Type);
                // Approval is checked in server state, not only in the response type.
                Assert.Equal(guild.Id, player.GuildId);
                Assert.Contains(player.Id, guild.Members);
                // The request is used up: a second approval finds none.
                Assert.Equal(ApproveGuildEntryResultType.EntryDoesNotExist, Await(forGuild.Approve((uint) guild.Id, entry.ID)).Type);
                // Clears the master's token from the header once the calls are done.
                ApiClient.RemoveAccessTokenToHeader();
            }
        }

        /// <summary>
        /// Runs frames until the client's request answers, as the engine would.
        /// </summary>
        private static T Await<T>(UniRx.IObservable<T> source)
        {
            var value = default(T);
            Exception error = null;
            var done = false;
            // Only the last OnNext value is kept; an error or a completion ends the wait, and
            // completion with no value leaves default(T).
            source.Subscribe(v => value = v, e => { error = e; done = true; }, () => done = true);
            // Fails with "no answer" if neither arrives within the limit of 300 passed to
            // RunUntil.
            Assert.True(EngineLoop.RunUntil(() => done, 300), "no answer");
            if (error != null) throw error;
            return value;
        }
    }
}
