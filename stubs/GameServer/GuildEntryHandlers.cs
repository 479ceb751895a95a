// Stand-in for the game's server: join requests to guilds (GuildJoinRequestHttp on the guild's side,
// GuildJoinRequestForGameUserHttp on the user's) and the scouts a user has received (GuildScoutForGameUserHttp).
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;

namespace GameServer
{
    public static class GuildEntryHandlers
    {
        private const int MAX_ENTRIES_OF_USER = 10;
        private const int MAX_ENTRIES_OF_GUILD = 30;

        // The failure codes the client's result classes tell apart (RequestGuildEntryResult,
        // ApproveGuildEntryResult, ApprovedScoutResult, RefusedScoutResult).
        private const uint GUILD_GONE = 11007;
        private const uint ALREADY_IN_GUILD = 11008;
        private const uint USER_ENTRIES_FULL = 11009;
        private const uint GUILD_ENTRIES_FULL = 11010;
        private const uint GUILD_FULL_ON_ENTRY = 11011;
        private const uint GUILD_FULL_ON_APPROVE = 11012;
        private const uint NO_ENTRY = 11013;
        private const uint GUILD_FULL_ON_SCOUT = 11006;
        private const uint GUILD_GONE_ON_SCOUT = 11016;
        internal const uint NO_SCOUT = 40403;

        public static void Add(Router router)
        {
            router.Get("/users/myself/guild_entries", c =>
            {
                var list = new EntryGuildList();
                list.entryGuild.AddRange(c.Store.GuildEntries.Where(e => e.UserId == c.User.Id && c.Store.Guilds.ContainsKey(e.GuildId))
                    .Select(e => new EntryGuild { ID = e.Id, listableGuild = SocialHandlers.Listable(c.Store, c.Store.Guilds[e.GuildId]) }));
                return UserHandlers.One(list);
            });
            router.Post("/users/myself/guild_entries", RequestEntry);
            router.Post("/users/myself/guild_entries/delete", c =>
            {
                var removed = c.Store.GuildEntries.RemoveAll(e => e.UserId == c.User.Id) > 0;
                return UserHandlers.One(new AllAbandonGuildEntryResult { isSuccess = removed, error = removed ? null : Models.Error(NO_ENTRY, "no entry") });
            });
            router.Post("/users/myself/guild_entries/{}/delete", c =>
            {
                var removed = c.Store.GuildEntries.RemoveAll(e => e.UserId == c.User.Id && e.Id == c.IntArg(0)) > 0;
                return UserHandlers.One(new AbandonGuildEntryResult { isSuccess = removed, error = removed ? null : Models.Error(NO_ENTRY, "no entry") });
            });

            router.Get("/guilds/{}/guild_entries", c =>
            {
                var guild = SocialHandlers.MemberGuild(c, c.IntArg(0));
                var list = new EntryGameUserList();
                list.entryGameUser.AddRange(c.Store.GuildEntries.Where(e => e.GuildId == guild.Id)
                    .Select(e => new EntryGameUser { ID = e.Id, gameUser = Models.GameUser(c.Store, c.Store.RequireUser(e.UserId)) }));
                return UserHandlers.One(list);
            });
            router.Post("/guilds/{}/guild_entries/refuse", c =>
            {
                var guild = SocialHandlers.ManagedGuild(c, c.IntArg(0));
                var removed = c.Store.GuildEntries.RemoveAll(e => e.GuildId == guild.Id) > 0;
                return UserHandlers.One(new AllRefuseGuildEntryResult { isSuccess = removed, error = removed ? null : Models.Error(NO_ENTRY, "no entry") });
            });
            router.Post("/guilds/{}/guild_entries/{}/approve", ApproveEntry);
            router.Post("/guilds/{}/guild_entries/{}/refuse", c =>
            {
                var guild = SocialHandlers.ManagedGuild(c, c.IntArg(0));
                var removed = c.Store.GuildEntries.RemoveAll(e => e.GuildId == guild.Id && e.Id == c.IntArg(1)) > 0;
                return UserHandlers.One(new RefuseGuildEntryResult { isSuccess = removed, error = removed ? null : Models.Error(NO_ENTRY, "no entry") });
            });

            router.Get("/users/myself/guild_scouts", c =>
            {
                var list = new ScoutedGuildList();
                list.scoutedGuild.AddRange(c.Store.GuildScouts.Where(s => s.UserId == c.User.Id && c.Store.Guilds.ContainsKey(s.GuildId))
                    .Select(s => new ScoutedGuild { ID = s.Id, listableGuild = SocialHandlers.Listable(c.Store, c.Store.Guilds[s.GuildId]) }));
                return UserHandlers.One(list);
            });
            router.Post("/users/myself/guild_scouts/refuse", c =>
            {
                var removed = c.Store.GuildScouts.RemoveAll(s => s.UserId == c.User.Id) > 0;
                return UserHandlers.One(new AllRefusedScoutResult { isSuccess = removed, error = removed ? null : Models.Error(NO_SCOUT, "no scout") });
            });
            router.Post("/users/myself/guild_scouts/{}/approve", ApproveScout);
            router.Post("/users/myself/guild_scouts/{}/refuse", c =>
            {
                var scout = c.Store.GuildScouts.FirstOrDefault(s => s.UserId == c.User.Id && s.Id == c.IntArg(0));
                Func<uint, string, IEnumerable<object>> refuse = (code, why) => UserHandlers.One(new RefusedScoutResult { isSuccess = false, error = Models.Error(code, why) });
                if (scout == null) return refuse(NO_SCOUT, "no scout");
                c.Store.GuildScouts.Remove(scout);
                if (!c.Store.Guilds.ContainsKey(scout.GuildId)) return refuse(GUILD_GONE_ON_SCOUT, "no guild " + scout.GuildId);
                return UserHandlers.One(new RefusedScoutResult { isSuccess = true });
            });
        }

        /// <summary>
        /// A guild that approves automatically takes the user in at once (approval); else the request waits.
        /// </summary>
        private static IEnumerable<object> RequestEntry(ApiContext c)
        {
            GuildState guild;
            var guildId = c.Require<RequestGuildEntryParameter>().guildID;
            Func<uint, string, IEnumerable<object>> refuse = (code, why) => UserHandlers.One(new RequestGuildEntryResult { isSuccess = false, error = Models.Error(code, why) });
            if (!c.Store.Guilds.TryGetValue(guildId, out guild)) return refuse(GUILD_GONE, "no guild " + guildId);
            if (c.User.GuildId != 0) return refuse(ALREADY_IN_GUILD, "already in a guild");
            if (guild.Members.Count >= SocialHandlers.GUILD_MAX_MEMBERS) return refuse(GUILD_FULL_ON_ENTRY, "guild full");
            if (c.Store.GuildEntries.Any(e => e.UserId == c.User.Id && e.GuildId == guild.Id)) return refuse(409, "already requested");
            if (c.Store.GuildEntries.Count(e => e.UserId == c.User.Id) >= MAX_ENTRIES_OF_USER) return refuse(USER_ENTRIES_FULL, "too many requests of the user");
            if (c.Store.GuildEntries.Count(e => e.GuildId == guild.Id) >= MAX_ENTRIES_OF_GUILD) return refuse(GUILD_ENTRIES_FULL, "too many requests to the guild");
            if (guild.AutoApprove)
            {
                Join(c.Store, guild, c.User);
            }
            else
            {
                c.Store.GuildEntries.Add(new GuildInvitation { Id = c.Store.NextId(), GuildId = guild.Id, UserId = c.User.Id });
            }
            return UserHandlers.One(new RequestGuildEntryResult { isSuccess = true, approval = guild.AutoApprove });
        }

        /// <summary>
        /// A request whose user has joined a guild since is gone, as the client's "no entry" popup says.
        /// </summary>
        private static IEnumerable<object> ApproveEntry(ApiContext c)
        {
            var guild = SocialHandlers.ManagedGuild(c, c.IntArg(0));
            var entry = c.Store.GuildEntries.FirstOrDefault(e => e.GuildId == guild.Id && e.Id == c.IntArg(1));
            Func<uint, string, IEnumerable<object>> refuse = (code, why) => UserHandlers.One(new ApproveGuildEntryResult { isSuccess = false, error = Models.Error(code, why) });
            if (entry == null) return refuse(NO_ENTRY, "no entry");
            var user = c.Store.FindUser(entry.UserId);
            if (user == null || user.GuildId != 0)
            {
                c.Store.GuildEntries.Remove(entry);
                return refuse(NO_ENTRY, "the user is in a guild");
            }
            if (guild.Members.Count >= SocialHandlers.GUILD_MAX_MEMBERS) return refuse(GUILD_FULL_ON_APPROVE, "guild full");
            Join(c.Store, guild, user);
            return UserHandlers.One(new ApproveGuildEntryResult { isSuccess = true });
        }

        private static IEnumerable<object> ApproveScout(ApiContext c)
        {
            var scout = c.Store.GuildScouts.FirstOrDefault(s => s.UserId == c.User.Id && s.Id == c.IntArg(0));
            Func<uint, string, IEnumerable<object>> refuse = (code, why) => UserHandlers.One(new ApproveScoutResult { isSuccess = false, error = Models.Error(code, why) });
            GuildState guild;
            if (scout == null || !c.Store.Guilds.TryGetValue(scout.GuildId, out guild)) return refuse(NO_SCOUT, "no scout");
            if (c.User.GuildId != 0) return refuse(ALREADY_IN_GUILD, "already in a guild");
            if (guild.Members.Count >= SocialHandlers.GUILD_MAX_MEMBERS) return refuse(GUILD_FULL_ON_SCOUT, "guild full");
            Join(c.Store, guild, c.User);
            return UserHandlers.One(new ApproveScoutResult { isSuccess = true });
        }

        /// <summary>
        /// A member joins as a plain member; their other requests and scouts lapse.
        /// </summary>
        private static void Join(Store store, GuildState guild, UserState user)
        {
            guild.Members.Add(user.Id);
            guild.History.Add(user.Name + " joined.");
            user.GuildId = guild.Id;
            user.GuildMemberType = (int) Post.PostType.NonPost;
            store.GuildEntries.RemoveAll(e => e.UserId == user.Id);
            store.GuildScouts.RemoveAll(s => s.UserId == user.Id);
        }
    }
}
