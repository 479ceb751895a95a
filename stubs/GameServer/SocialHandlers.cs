// Stand-in for the game's server: guilds (GuildHttp, GuildMemberHttp, GuildScoutHttp, GuildIconHttp,
// GuildHistoryHttp; join requests and received scouts are in GuildEntryHandlers), friends (SearchUserRepository, GreetingRepository) and chat logs (ChatHttp).
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;

namespace GameServer
{
    public static class SocialHandlers
    {
        internal const int GUILD_MAX_MEMBERS = 30;
        private const int GUILD_CREATE_GOLD = 1000;
        private const int RECOMMEND_COUNT = 10;
        private const int CHAT_PAGE = 50;
        private const int GREETING_AP = 1;
        private const int MAX_FRIENDS = 30;

        public static void Add(Router router)
        {
            router.Get("/users/myself/guild", c => UserHandlers.One(Guild(MyGuild(c))));
            router.Put("/users/myself/guild", UpdateGuild);
            router.Post("/users/myself/guild/dissolution/{}/read", c =>
            {
                c.User.DissolvedGuildsSeen.Add(c.IntArg(0));
                return null;
            });
            router.Get("/guilds", SearchGuilds);
            router.Post("/guilds", CreateGuild);
            router.Get("/guilds/recommend", c => UserHandlers.One(SearchList(c, c.Store.Guilds.Values.Where(g => g.Members.Count < GUILD_MAX_MEMBERS).Take(RECOMMEND_COUNT))));
            router.Post("/guilds/delete", DissolveGuild);
            router.Get("/guilds/{}", c => UserHandlers.One(Guild(FindGuild(c, c.IntArg(0)))));
            router.Get("/guilds/{}/members", c => FindGuild(c, c.IntArg(0)).Members.Select(id => (object) Member(c.Store, FindGuild(c, c.IntArg(0)), id)));
            router.Post("/guilds/{}/members/{}/delete", RemoveMember);
            router.Put("/guilds/{}/members/{}", ChangePost);
            router.Post("/guilds/{}/guild_scouts", Scout);
            router.Get("/guilds/{}/guild_scouts", c =>
            {
                var list = new ScoutedGameUserList();
                var guild = FindGuild(c, c.IntArg(0));
                list.scoutedGameUser.AddRange(c.Store.GuildScouts.Where(s => s.GuildId == guild.Id).Select(s => new ScoutedGameUser
                {
                    ID = s.Id, gameUser = Models.GameUser(c.Store, c.Store.RequireUser(s.UserId))
                }));
                return UserHandlers.One(list);
            });
            router.Post("/guilds/{}/guild_scouts/delete", c =>
            {
                var guild = ManagedGuild(c, c.IntArg(0));
                c.Store.GuildScouts.RemoveAll(s => s.GuildId == guild.Id);
                return UserHandlers.One(new AllAbandonScoutResult { isSuccess = true });
            });
            router.Post("/guilds/{}/guild_scouts/{}/delete", c =>
            {
                var guild = ManagedGuild(c, c.IntArg(0));
                var removed = c.Store.GuildScouts.RemoveAll(s => s.GuildId == guild.Id && s.Id == c.IntArg(1)) > 0;
                return UserHandlers.One(new AbandonScoutResult { isSuccess = removed, error = removed ? null : Models.Error(GuildEntryHandlers.NO_SCOUT, "no scout") });
            });
            router.Get("/guilds/{}/guild_icons", GuildIcons);
            router.Put("/guilds/{}/guild_icons", c =>
            {
                // The icons the body lists are the ones the user has now seen.
                MemberGuild(c, c.IntArg(0));
                var known = c.Store.Master.GuildIcons.Select(i => i.Id).ToList();
                foreach (var icon in c.Require<GuildIconList>().items.Where(i => known.Contains((int) i.ID))) c.User.GuildIconsSeen.Add((int) icon.ID);
                return null;
            });
            router.Get("/guilds/{}/guild_histories", c =>
            {
                var list = new GuildHistoryList();
                list.items.AddRange(MemberGuild(c, c.IntArg(0)).History.AsEnumerable().Reverse().Select(text => new GuildHistory { detailText = text }));
                return UserHandlers.One(list);
            });

            router.Get("/friend/recommends", Recommends);
            router.Post("/friend/subtract_recommends", c =>
            {
                // The ones shown so far are set aside, so the next call shows others.
                foreach (var user in RecommendUsers(c)) c.User.HiddenRecommends.Add(user.Id);
                return null;
            });
            router.Post("/friend/search", c =>
            {
                var name = (c.Require<FriendSearchParameter>().user_name ?? string.Empty).Trim();
                var found = c.Store.Users.Where(u => u != c.User && name.Length > 0 && u.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0);
                return UserHandlers.One(SearchResult(c, found));
            });
            router.Get("/friends", Friends);
            router.Post("/friends/delete", c =>
            {
                var id = c.Require<FriendDeleteParameter>().user_friend_id;
                var result = new FriendDeleteResult { isSuccess = c.User.Friends.Remove(id) };
                if (result.isSuccess)
                {
                    var other = c.Store.FindUser(id);
                    if (other != null) other.Friends.Remove(c.User.Id);
                }
                else
                {
                    result.error.Add(Models.Error(404, "not a friend"));
                }
                return UserHandlers.One(result);
            });
            router.Get("/friend_requests", c =>
            {
                var result = new FriendApplicantResult { friendCount = (uint) c.User.Friends.Count };
                result.requestingList.AddRange(c.Store.FriendRequests.Where(r => r.From == c.User.Id).Select(r => Applicant(c.Store, r, r.To)));
                result.approvalPendingList.AddRange(IncomingRequestsOf(c.Store, c.User).Select(r => Applicant(c.Store, r, r.From)));
                return UserHandlers.One(result);
            });
            router.Post("/friend_requests", SendFriendRequest);
            router.Post("/friend_requests/approve", ApproveFriendRequests);
            router.Post("/friend_requests/cancel", c => DeleteFriendRequests(c, true));
            router.Post("/friend_requests/reject", c => DeleteFriendRequests(c, false));
            router.Post("/friend_greetings/send", SendGreetings);
            router.Post("/friend_greetings/receive", ReceiveGreetings);
            router.Get("/friend_greetings/status", c =>
            {
                ResetGreetingDay(c.User);
                GreetingsOfMasterPlayers(c.Store, c.User);
                return UserHandlers.One(new GreetingStatus { sendGreetingCount = c.User.GreetedToday.Count, receivedGreetingCount = c.User.GreetingsInbox.Count });
            });

            router.Get("/chat/guild", c => GuildChat(c, c.Find<ChatGuildGetRequestParameter>()?.offsetID ?? 0));
            router.Post("/chat/guild", PostGuildChat);
            router.Put("/chat/guild/read", c =>
            {
                var guild = MyGuild(c);
                MarkRead(c.Store, c.User, -guild.Id, c.Require<ChatGuildGetRequestParameter>().offsetID);
                return null;
            });
            router.Get("/chat/personal", c =>
            {
                var parameter = c.Require<ChatPersonalGetRequestParameter>();
                RoomPartner(c, parameter.chatPersonalRoomID);
                return Page(c.Store.Chat.Where(l => l.RoomId == parameter.chatPersonalRoomID), parameter.offsetID)
                    .Select(l => (object) PersonalMessage(c.Store, l, c.User));
            });
            router.Post("/chat/personal", PostPersonalChat);
            router.Put("/chat/personal/read", c =>
            {
                var parameter = c.Require<ChatPersonalGetRequestParameter>();
                RoomPartner(c, parameter.chatPersonalRoomID);
                MarkRead(c.Store, c.User, parameter.chatPersonalRoomID, parameter.offsetID);
                return null;
            });
            router.Put("/chat/personal/{}/room_ids", c =>
            {
                var other = c.Store.RequireUser(c.IntArg(0));
                if (!c.User.Friends.Contains(other.Id)) throw ApiError.PreconditionFailed("not a friend");
                return UserHandlers.One(new ChatPersonalRoomID { id = RoomId(c.User.Id, other.Id) });
            });
            router.Get("/chat/personal/{}/friends", c => UserHandlers.One(Models.GameUser(c.Store, RoomPartner(c, c.IntArg(0)))));
            // The chat's Socket.IO host: the same host and port the request came to (ChatSockets).
            router.Get("/pubsub/{}/hosts", c =>
            {
                string host;
                c.Headers.TryGetValue("Host", out host);
                var parts = (host ?? "127.0.0.1").Split(':');
                return UserHandlers.One(new SocketHost { domain = parts[0], port = parts.Length > 1 ? parts[1] : "80" });
            });
            router.Get("/chat/index", c => ChatIndex(c, false));
            router.Get("/chat/unread", c => ChatIndex(c, true));
        }

        public static App.Models.Guild Guild(GuildState guild)
        {
            if (guild == null) return null;
            return new App.Models.Guild
            {
                id = (uint) guild.Id,
                name = guild.Name,
                iconId = (uint) guild.IconId,
                resourceId = "guild_icon_" + guild.IconId,
                introduction = guild.Introduction,
                message = guild.Message,
                autoApprove = guild.AutoApprove,
                playStyle = (App.Models.Guild.PlayStyle) guild.PlayStyle,
                activityTime = (App.Models.Guild.ActivityTime) guild.ActivityTime
            };
        }

        /// <summary>
        /// Outside any guild, GET /users/myself/guild answers 404, which GuildHttp reads as "not joined".
        /// </summary>
        private static GuildState MyGuild(ApiContext c)
        {
            GuildState guild;
            if (c.User.GuildId == 0 || !c.Store.Guilds.TryGetValue(c.User.GuildId, out guild)) throw ApiError.NotFound("not in a guild");
            return guild;
        }

        /// <summary>
        /// A guild's own pages (icons, history) are for its members.
        /// </summary>
        internal static GuildState MemberGuild(ApiContext c, int id)
        {
            var guild = FindGuild(c, id);
            if (c.User.GuildId != guild.Id) throw ApiError.PreconditionFailed("not a member of guild " + id);
            return guild;
        }

        /// <summary>
        /// The master's guild icons of the type the query names ("normal" or "event"; both without one).
        /// </summary>
        private static IEnumerable<object> GuildIcons(ApiContext c)
        {
            MemberGuild(c, c.IntArg(0));
            string type;
            c.Query.TryGetValue("type", out type);
            var list = new GuildIconList();
            list.items.AddRange(c.Store.Master.GuildIcons
                .Where(i => string.IsNullOrEmpty(type) || (type == "event") == i.Event)
                .Select(i => new GuildIcon
                {
                    ID = (uint) i.Id, iconType = i.Event ? GuildIcon.IconType.Event : GuildIcon.IconType.Normal,
                    resourceId = i.ResourceId, name = i.Name, isNew = !c.User.GuildIconsSeen.Contains(i.Id)
                }));
            return UserHandlers.One(list);
        }

        internal static GuildState FindGuild(ApiContext c, int id)
        {
            GuildState guild;
            if (!c.Store.Guilds.TryGetValue(id, out guild)) throw ApiError.NotFound("no guild " + id);
            return guild;
        }

        /// <summary>
        /// Only the master or a sub-master of the guild may change it.
        /// </summary>
        internal static GuildState ManagedGuild(ApiContext c, int id)
        {
            var guild = FindGuild(c, id);
            if (c.User.GuildId != guild.Id || c.User.GuildMemberType == (int) Post.PostType.NonPost)
            {
                throw ApiError.PreconditionFailed("not a manager of guild " + id);
            }
            return guild;
        }

        private static IEnumerable<object> CreateGuild(ApiContext c)
        {
            var parameter = c.Require<CreateGuildRequestParameter>();
            var name = (parameter.name ?? string.Empty).Trim();
            Func<uint, string, IEnumerable<object>> refuse = (code, why) => UserHandlers.One(new CreateGuildResult { isSuccess = false, error = Models.Error(code, why) });
            if (c.User.GuildId != 0) return refuse(11001, "already in a guild");
            if (name.Length == 0) return refuse(400, "no name");
            if (c.Store.Guilds.Values.Any(g => g.Name == name)) return refuse(11002, "name taken");
            if (c.User.Gold < GUILD_CREATE_GOLD) return refuse(412, "not enough gold");
            c.Store.SpendGold(c.User, GUILD_CREATE_GOLD);
            var guild = new GuildState { Id = c.Store.NextId(), Name = name, IconId = 1, MasterId = c.User.Id, CreatedAt = Store.Now, Introduction = string.Empty, Message = string.Empty };
            guild.Members.Add(c.User.Id);
            guild.History.Add(c.User.Name + " founded " + name + ".");
            c.Store.Guilds.Add(guild.Id, guild);
            c.User.GuildId = guild.Id;
            c.User.GuildMemberType = (int) Post.PostType.Master;
            // The master data's players who ask to join each new guild, while in none.
            foreach (var asker in c.Store.MasterPlayers.Where(p => p.Value.AsksNewGuilds).Select(p => c.Store.FindUser(p.Key)).Where(u => u.GuildId == 0))
            {
                c.Store.GuildEntries.Add(new GuildInvitation { Id = c.Store.NextId(), GuildId = guild.Id, UserId = asker.Id });
            }
            return UserHandlers.One(new CreateGuildResult { isSuccess = true });
        }

        private static IEnumerable<object> UpdateGuild(ApiContext c)
        {
            var body = c.Require<App.Models.Guild>();
            var guild = ManagedGuild(c, c.User.GuildId);
            if (c.Store.Master.GuildIcons.All(i => i.Id != (int) body.iconId))
            {
                return UserHandlers.One(new UpdateGuildResult { isSuccess = false, error = Models.Error(404, "no guild icon " + body.iconId) });
            }
            if (guild.IconId != (int) body.iconId || guild.Message != (body.message ?? string.Empty))
            {
                guild.History.Add(c.User.Name + " updated the guild.");
            }
            if (!string.IsNullOrEmpty(body.name)) guild.Name = body.name.Trim();
            guild.IconId = (int) body.iconId;
            guild.Introduction = body.introduction ?? string.Empty;
            guild.Message = body.message ?? string.Empty;
            guild.AutoApprove = body.autoApprove;
            guild.PlayStyle = (int) body.playStyle;
            guild.ActivityTime = (int) body.activityTime;
            return UserHandlers.One(new UpdateGuildResult { guild = Guild(guild), isSuccess = true });
        }

        private static IEnumerable<object> DissolveGuild(ApiContext c)
        {
            var guild = MyGuild(c);
            if (guild.MasterId != c.User.Id) return UserHandlers.One(new DeleteGuildResult { isSuccess = false, error = Models.Error(412, "only the master") });
            foreach (var member in guild.Members.Select(c.Store.FindUser).Where(u => u != null))
            {
                member.GuildId = 0;
                member.GuildMemberType = 0;
            }
            c.Store.Guilds.Remove(guild.Id);
            c.Store.GuildEntries.RemoveAll(e => e.GuildId == guild.Id);
            c.Store.GuildScouts.RemoveAll(s => s.GuildId == guild.Id);
            return UserHandlers.One(new DeleteGuildResult { isSuccess = true });
        }

        /// <summary>
        /// The guilds by a part of their name and, where the request gives them, their play style, activity time
        /// and auto-approval (AutoApproveType: 1 on, 2 off, 0 either).
        /// </summary>
        private static IEnumerable<object> SearchGuilds(ApiContext c)
        {
            string name;
            c.Query.TryGetValue("guild_name", out name);
            string includeFull;
            c.Query.TryGetValue("include_max_capacity", out includeFull);
            var playStyle = QueryInt(c, "play_style");
            var activityTime = QueryInt(c, "activity_time");
            var autoApprove = QueryInt(c, "auto_approve");
            var found = c.Store.Guilds.Values.Where(g =>
                (string.IsNullOrEmpty(name) || g.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                && (string.Equals(includeFull, "true", StringComparison.OrdinalIgnoreCase) || g.Members.Count < GUILD_MAX_MEMBERS)
                && (playStyle == null || g.PlayStyle == playStyle) && (activityTime == null || g.ActivityTime == activityTime)
                && (autoApprove == null || autoApprove == 0 || g.AutoApprove == (autoApprove == 1)));
            return UserHandlers.One(SearchList(c, found));
        }

        // A number the query gives, or null.
        private static int? QueryInt(ApiContext c, string key)
        {
            string value;
            int number;
            return c.Query.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : (int?) null;
        }

        private static SearchGuildList SearchList(ApiContext c, IEnumerable<GuildState> guilds)
        {
            var list = new SearchGuildList();
            foreach (var guild in guilds)
            {
                var status = SearchGuild.JoinStatus.requestEntry;
                if (c.Store.GuildScouts.Any(s => s.GuildId == guild.Id && s.UserId == c.User.Id)) status = SearchGuild.JoinStatus.approveScout;
                else if (c.Store.GuildEntries.Any(e => e.GuildId == guild.Id && e.UserId == c.User.Id)) status = SearchGuild.JoinStatus.abandonEntry;
                list.searchGuild.Add(new SearchGuild { status = status, listableGuild = Listable(c.Store, guild) });
            }
            return list;
        }

        internal static ListableGuild Listable(Store store, GuildState guild)
        {
            var master = store.FindUser(guild.MasterId);
            return new ListableGuild
            {
                ID = (uint) guild.Id, name = guild.Name, masterName = master == null ? string.Empty : master.Name,
                iconResourceId = "guild_icon_" + guild.IconId, totalMemberCount = (uint) guild.Members.Count,
                maxMemberCount = GUILD_MAX_MEMBERS
            };
        }

        private static GuildMember Member(Store store, GuildState guild, int userId)
        {
            var user = store.RequireUser(userId);
            return new GuildMember
            {
                ID = (uint) user.Id,
                gameUser = Models.GameUser(store, user),
                post = new Post { type = (Post.PostType) user.GuildMemberType, name = ((Post.PostType) user.GuildMemberType).ToString(), icon = user.GuildMemberType }
            };
        }

        /// <summary>
        /// A manager removes a member; any member may remove themselves (leaving the guild).
        /// </summary>
        private static IEnumerable<object> RemoveMember(ApiContext c)
        {
            var memberId = c.IntArg(1);
            var guild = memberId == c.User.Id ? MemberGuild(c, c.IntArg(0)) : ManagedGuild(c, c.IntArg(0));
            var result = new DeleteGuildMemberResult();
            if (memberId == guild.MasterId || !guild.Members.Contains(memberId))
            {
                result.isSuccess = false;
                result.error = Models.Error(412, "can't remove member " + memberId);
            }
            else
            {
                guild.Members.Remove(memberId);
                var member = c.Store.FindUser(memberId);
                if (member != null)
                {
                    guild.History.Add(member == c.User ? member.Name + " left." : member.Name + " was removed by " + c.User.Name + ".");
                    member.GuildId = 0;
                    member.GuildMemberType = 0;
                }
                result.isSuccess = true;
            }
            result.guildMember.AddRange(guild.Members.Select(id => Member(c.Store, guild, id)));
            return UserHandlers.One(result);
        }

        private static IEnumerable<object> ChangePost(ApiContext c)
        {
            var guild = FindGuild(c, c.IntArg(0));
            var body = c.Require<GuildMember>();
            var member = c.Store.FindUser(c.IntArg(1));
            if (c.User.Id != guild.MasterId || member == null || !guild.Members.Contains(member.Id) || body.post == null)
            {
                return UserHandlers.One(new ChangeGuildResult { isSuccess = false, error = Models.Error(412, "can't change post") });
            }
            if (body.post.type == Post.PostType.Master)
            {
                // Handing over the guild: the old master steps down to sub-master.
                c.User.GuildMemberType = (int) Post.PostType.SubMaster;
                guild.MasterId = member.Id;
            }
            member.GuildMemberType = (int) body.post.type;
            guild.History.Add(member.Name + " is now " + body.post.type + ".");
            return UserHandlers.One(new ChangeGuildResult { isSuccess = true });
        }

        private static IEnumerable<object> Scout(ApiContext c)
        {
            var guild = ManagedGuild(c, c.IntArg(0));
            var target = c.Store.RequireUser(c.Require<RequestScoutParameter>().gameUserID);
            var result = new ScoutGameUserResult { guildName = guild.Name, guildIconResourceId = "guild_icon_" + guild.IconId };
            if (target.GuildId == guild.Id)
            {
                result.isInSameGuild = true;
                result.error = Models.Error(409, "already a member");
            }
            else if (!c.Store.GuildScouts.Any(s => s.GuildId == guild.Id && s.UserId == target.Id))
            {
                c.Store.GuildScouts.Add(new GuildInvitation { Id = c.Store.NextId(), GuildId = guild.Id, UserId = target.Id });
                result.isSuccess = true;
            }
            return UserHandlers.One(result);
        }

        private static IEnumerable<UserState> RecommendUsers(ApiContext c)
        {
            return c.Store.Users.Where(u => u != c.User && !c.User.Friends.Contains(u.Id) && !c.User.HiddenRecommends.Contains(u.Id))
                .OrderBy(u => Math.Abs(u.Rank - c.User.Rank)).Take(RECOMMEND_COUNT).ToList();
        }

        private static IEnumerable<object> Recommends(ApiContext c)
        {
            return UserHandlers.One(SearchResult(c, RecommendUsers(c)));
        }

        private static FriendSearchResult SearchResult(ApiContext c, IEnumerable<UserState> users)
        {
            var result = new FriendSearchResult
            {
                friend_count = (uint) c.User.Friends.Count,
                send_friend_request_count = (uint) c.Store.FriendRequests.Count(r => r.From == c.User.Id)
            };
            foreach (var user in users)
            {
                GuildState guild;
                c.Store.Guilds.TryGetValue(user.GuildId, out guild);
                var sent = c.Store.FriendRequests.FirstOrDefault(r => r.From == c.User.Id && r.To == user.Id);
                var received = c.Store.FriendRequests.FirstOrDefault(r => r.From == user.Id && r.To == c.User.Id);
                result.friend_search_info.Add(new FriendSearchInfo
                {
                    game_user = Models.GameUser(c.Store, user),
                    guild_name = guild == null ? null : guild.Name,
                    can_send_friend_request = !c.User.Friends.Contains(user.Id) && sent == null,
                    can_approve_friend_request = received != null,
                    sending_friend_request_id = sent == null ? 0u : (uint) sent.Id,
                    approve_pending_friend_request_id = received == null ? 0u : (uint) received.Id
                });
            }
            return result;
        }

        public static IEnumerable<FriendRequest> IncomingRequestsOf(Store store, UserState user)
        {
            return store.FriendRequests.Where(r => r.To == user.Id);
        }

        private static FriendApplicant Applicant(Store store, FriendRequest request, int userId)
        {
            var user = store.RequireUser(userId);
            GuildState guild;
            store.Guilds.TryGetValue(user.GuildId, out guild);
            return new FriendApplicant
            {
                friendRequestID = (uint) request.Id, gameUser = Models.GameUser(store, user), guildName = guild == null ? null : guild.Name
            };
        }

        private static IEnumerable<object> Friends(ApiContext c)
        {
            ResetGreetingDay(c.User);
            GreetingsOfMasterPlayers(c.Store, c.User);
            var list = new FriendList { send_greeting_count = (uint) c.User.GreetedToday.Count, receive_greeting_count = (uint) c.User.GreetingsInbox.Count };
            foreach (var friend in c.User.Friends.Select(c.Store.FindUser).Where(f => f != null))
            {
                GuildState guild;
                c.Store.Guilds.TryGetValue(friend.GuildId, out guild);
                list.friend_info.Add(new FriendInfo
                {
                    friend_id = (uint) friend.Id, game_user = Models.GameUser(c.Store, friend), guild_name = guild == null ? null : guild.Name,
                    can_send_greeting = !c.User.GreetedToday.Contains(friend.Id), can_receive_greeting = c.User.GreetingsInbox.Contains(friend.Id)
                });
            }
            return UserHandlers.One(list);
        }

        private static void MakeFriends(UserState a, UserState b)
        {
            a.Friends.Add(b.Id);
            b.Friends.Add(a.Id);
        }

        /// <summary>
        /// A request to someone who already asked the caller makes them friends at once.
        /// </summary>
        private static IEnumerable<object> SendFriendRequest(ApiContext c)
        {
            var target = c.Store.FindUser(c.Require<FriendRequestParameter>().game_user_id);
            Func<uint, string, IEnumerable<object>> refuse = (code, why) => UserHandlers.One(new FriendRequestSendResult { isSuccess = false, error = Models.Error(code, why) });
            if (target == null) return refuse(404, "no such user");
            if (target == c.User) return refuse(400, "that is you");
            if (c.User.Friends.Contains(target.Id)) return refuse(409, "already friends");
            if (c.Store.FriendRequests.Any(r => r.From == c.User.Id && r.To == target.Id)) return refuse(409, "already requested");
            if (c.User.Friends.Count >= MAX_FRIENDS || target.Friends.Count >= MAX_FRIENDS) return refuse(412, "friend list full");
            var reverse = c.Store.FriendRequests.FirstOrDefault(r => r.From == target.Id && r.To == c.User.Id);
            if (reverse != null)
            {
                c.Store.FriendRequests.Remove(reverse);
                MakeFriends(c.User, target);
            }
            else
            {
                c.Store.FriendRequests.Add(new FriendRequest { Id = c.Store.NextId(), From = c.User.Id, To = target.Id });
            }
            return UserHandlers.One(new FriendRequestSendResult { isSuccess = true });
        }

        private static IEnumerable<object> ApproveFriendRequests(ApiContext c)
        {
            var parameter = c.Require<FriendRequestApproveParameter>();
            var result = new FriendRequestApproveResult();
            var requests = IncomingRequestsOf(c.Store, c.User)
                .Where(r => parameter.user_friend_request_id.Contains(r.Id) || parameter.game_user_id.Contains(r.From)).ToList();
            foreach (var request in requests)
            {
                var from = c.Store.FindUser(request.From);
                c.Store.FriendRequests.Remove(request);
                if (from == null) continue;
                if (c.User.Friends.Count >= MAX_FRIENDS || from.Friends.Count >= MAX_FRIENDS)
                {
                    result.error.Add(Models.Error(412, "friend list full"));
                    continue;
                }
                MakeFriends(c.User, from);
            }
            if (requests.Count == 0) result.error.Add(Models.Error(404, "no such request"));
            result.isSuccess = result.error.Count == 0;
            return UserHandlers.One(result);
        }

        /// <summary>
        /// Cancel takes back the caller's own requests; reject turns down requests to the caller.
        /// </summary>
        private static IEnumerable<object> DeleteFriendRequests(ApiContext c, bool own)
        {
            var ids = c.Require<FriendRequestDeleteParameter>().user_friend_request_id;
            var removed = c.Store.FriendRequests.RemoveAll(r => ids.Contains(r.Id) && (own ? r.From == c.User.Id : r.To == c.User.Id));
            var result = new FriendRequestDeleteResult { isSuccess = removed > 0 };
            if (removed == 0) result.error.Add(Models.Error(404, "no such request"));
            return UserHandlers.One(result);
        }

        private static void ResetGreetingDay(UserState user)
        {
            var today = Store.Now / 86400;
            if (user.GreetingDay == today) return;
            user.GreetingDay = today;
            user.GreetedToday.Clear();
        }

        /// <summary>
        /// The master data's players who greet their friends do so once a day, as a player would.
        /// </summary>
        private static void GreetingsOfMasterPlayers(Store store, UserState user)
        {
            foreach (var friend in user.Friends.Where(f => store.MasterPlayers.ContainsKey(f) && store.MasterPlayers[f].GreetsFriends).Select(store.FindUser))
            {
                ResetGreetingDay(friend);
                if (friend.GreetedToday.Add(user.Id) && !user.GreetingsInbox.Contains(friend.Id)) user.GreetingsInbox.Add(friend.Id);
            }
        }

        /// <summary>
        /// A greeting goes once a day to each friend and waits in their inbox; each one sent gives
        /// back AP too (the client sends no more than its AP cap leaves room for).
        /// </summary>
        private static IEnumerable<object> SendGreetings(ApiContext c)
        {
            var ids = c.Require<FriendGreetingParameter>().friend_id;
            ResetGreetingDay(c.User);
            var before = (uint) c.User.Ap;
            var sent = 0;
            foreach (var id in ids.Distinct())
            {
                var friend = c.Store.FindUser(id);
                if (friend == null || !c.User.Friends.Contains(id) || c.User.GreetedToday.Contains(id)) continue;
                c.User.GreetedToday.Add(id);
                friend.GreetingsInbox.Add(c.User.Id);
                c.User.Ap += GREETING_AP;
                sent++;
            }
            return UserHandlers.One(new GreetingResult
            {
                beforeRecoverAP = before, afterRecoverAP = (uint) c.User.Ap, isSuccess = sent == ids.Count, requestCount = (uint) ids.Count, successCount = (uint) sent
            });
        }

        /// <summary>
        /// Each greeting taken from the inbox gives back AP.
        /// </summary>
        private static IEnumerable<object> ReceiveGreetings(ApiContext c)
        {
            var ids = c.Require<FriendGreetingReceiveParameter>().friend_id;
            var before = (uint) c.User.Ap;
            var received = 0;
            foreach (var id in ids)
            {
                if (!c.User.GreetingsInbox.Remove(id)) continue;
                c.User.Ap += GREETING_AP;
                received++;
            }
            return UserHandlers.One(new GreetingResult
            {
                beforeRecoverAP = before, afterRecoverAP = (uint) c.User.Ap, isSuccess = received == ids.Count,
                requestCount = (uint) ids.Count, successCount = (uint) received
            });
        }

        private static int RoomId(int a, int b)
        {
            return Math.Min(a, b) * 100000 + Math.Max(a, b) % 100000;
        }

        /// <summary>
        /// The other user of a personal room the caller is in; anyone else's room is refused.
        /// </summary>
        private static UserState RoomPartner(ApiContext c, int roomId)
        {
            var other = c.User.Friends.Select(c.Store.FindUser).FirstOrDefault(f => f != null && RoomId(c.User.Id, f.Id) == roomId);
            if (other == null) throw ApiError.NotFound("no room " + roomId);
            return other;
        }

        private static IEnumerable<object> GuildChat(ApiContext c, int offset)
        {
            var guild = MyGuild(c);
            return Page(c.Store.Chat.Where(l => l.GuildId == guild.Id), offset).Select(l => (object) GuildMessage(c.Store, l));
        }

        /// <summary>
        /// A room's lines as the client keeps them: newest first, from the latest (offset 0) or from the line
        /// before the offset's, one page of them.
        /// </summary>
        private static IEnumerable<ChatLine> Page(IEnumerable<ChatLine> room, int offsetId)
        {
            return room.Where(l => offsetId == 0 || l.Id < offsetId).OrderByDescending(l => l.Id).Take(CHAT_PAGE);
        }

        private static ChatGuildMessage GuildMessage(Store store, ChatLine line)
        {
            var from = store.FindUser(line.From);
            return new ChatGuildMessage
            {
                id = line.Id, game_user_id = line.From, name = from == null ? string.Empty : from.Name,
                icon_id = from == null ? string.Empty : from.Icon, user_icon = from == null ? string.Empty : from.Icon,
                message = line.Message, stamp = line.Stamp, created_datetime = (uint) line.At
            };
        }

        private static ChatPersonalMessage PersonalMessage(Store store, ChatLine line, UserState viewer)
        {
            var from = store.FindUser(line.From);
            var otherId = line.RoomId / 100000 == line.From ? line.RoomId % 100000 : line.RoomId / 100000;
            var other = store.FindUser(otherId);
            return new ChatPersonalMessage
            {
                id = line.Id, sender_game_user_id = line.From, sender_name = from == null ? string.Empty : from.Name,
                another_game_user_id = otherId, another_name = other == null ? string.Empty : other.Name,
                icon_id = from == null ? string.Empty : from.Icon, message = line.Message, stamp = line.Stamp,
                created_datetime = (uint) line.At
            };
        }

        private static IEnumerable<object> PostGuildChat(ApiContext c)
        {
            var parameter = c.Require<ChatGuildPostRequestParameter>();
            var guild = MyGuild(c);
            if (string.IsNullOrEmpty(parameter.message) && parameter.stamp == 0)
            {
                return UserHandlers.One(new ChatPostResult { isSuccess = false, error = Models.Error(400, "empty message") });
            }
            var line = new ChatLine { Id = c.Store.NextId(), GuildId = guild.Id, From = c.User.Id, Message = parameter.message, Stamp = parameter.stamp, At = Store.Now };
            c.Store.Chat.Add(line);
            c.Store.ChatSockets.Push("/guild", guild.Id, GuildMessage(c.Store, line));
            foreach (var member in guild.Members.Where(id => id != c.User.Id).Select(c.Store.FindUser).Where(u => u != null))
            {
                PushChatIndex(c.Store, member);
            }
            return UserHandlers.One(new ChatPostResult { isSuccess = true });
        }

        private static IEnumerable<object> PostPersonalChat(ApiContext c)
        {
            var parameter = c.Require<ChatPersonalPostRequestParameter>();
            var partner = RoomPartner(c, parameter.chatPersonalRoomID);
            if (string.IsNullOrEmpty(parameter.message) && parameter.stamp == 0)
            {
                return UserHandlers.One(new ChatPostResult { isSuccess = false, error = Models.Error(400, "empty message") });
            }
            var line = new ChatLine { Id = c.Store.NextId(), RoomId = parameter.chatPersonalRoomID, From = c.User.Id, Message = parameter.message, Stamp = parameter.stamp, At = Store.Now };
            c.Store.Chat.Add(line);
            c.Store.ChatSockets.Push("/personal", line.RoomId, PersonalMessage(c.Store, line, c.User));
            PushChatIndex(c.Store, partner);
            return UserHandlers.One(new ChatPostResult { isSuccess = true });
        }

        /// <summary>
        /// The last line of each room the user is in (guild room first).
        /// </summary>
        /// <summary>
        /// The user's own lines are read; another's once the user has read up to it.
        /// </summary>
        private static bool IsRead(UserState user, int room, ChatLine line)
        {
            int read;
            return line.From == user.Id || user.ChatRead.TryGetValue(room, out read) && read >= line.Id;
        }

        /// <summary>
        /// Read marks only move forward: the room's page at the offset is read (the client sends 0, up to the latest).
        /// </summary>
        private static void MarkRead(Store store, UserState user, int room, int offsetId)
        {
            int read;
            user.ChatRead.TryGetValue(room, out read);
            var last = Page(store.Chat.Where(l => room < 0 ? l.GuildId == -room : l.RoomId == room), offsetId).Select(l => l.Id).DefaultIfEmpty(0).Max();
            user.ChatRead[room] = Math.Max(read, last);
        }

        public static bool HasUnreadChat(Store store, UserState user)
        {
            if (user.GuildId != 0)
            {
                var last = store.Chat.LastOrDefault(l => l.GuildId == user.GuildId);
                if (last != null && !IsRead(user, -user.GuildId, last)) return true;
            }
            return user.Friends.Select(f => store.Chat.LastOrDefault(l => l.RoomId == RoomId(user.Id, f)))
                .Any(last => last != null && !IsRead(user, last.RoomId, last));
        }

        /// <summary>
        /// A new line for the user: the user's rooms with their last lines go to the user's index room.
        /// </summary>
        private static void PushChatIndex(Store store, UserState user)
        {
            store.ChatSockets.Push("/index", user.Id, ChatIndex(new ApiContext { Store = store, User = user }, false).Cast<ProtoBuf.IExtensible>().ToArray());
        }

        private static IEnumerable<object> ChatIndex(ApiContext c, bool unreadOnly)
        {
            var result = new List<object>();
            if (c.User.GuildId != 0)
            {
                var last = c.Store.Chat.LastOrDefault(l => l.GuildId == c.User.GuildId);
                var read = last != null && IsRead(c.User, -c.User.GuildId, last);
                if (last != null && !(unreadOnly && read))
                {
                    result.Add(new ChatIndexMessage
                    {
                        id = last.Id, is_guild = true, guild_id = c.User.GuildId, chat_guild_message = GuildMessage(c.Store, last),
                        created_datetime = (uint) last.At, is_read = read
                    });
                }
            }
            foreach (var friend in c.User.Friends)
            {
                var room = RoomId(c.User.Id, friend);
                var last = c.Store.Chat.LastOrDefault(l => l.RoomId == room);
                if (last == null || unreadOnly && IsRead(c.User, room, last)) continue;
                result.Add(new ChatIndexMessage
                {
                    id = last.Id, is_guild = false, chatPersonalRoomID = room, chat_personal_message = PersonalMessage(c.Store, last, c.User),
                    created_datetime = (uint) last.At, is_read = IsRead(c.User, room, last)
                });
            }
            return result;
        }
    }
}
