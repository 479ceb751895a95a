// Stand-in for the game's server: the in-memory store of users, tokens and guilds, and the rules that change them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace GameServer
{
    public class Store
    {
        private readonly Dictionary<int, UserState> _users = new Dictionary<int, UserState>();
        private readonly Dictionary<string, int> _tokens = new Dictionary<string, int>();
        private readonly HashSet<string> _retiredTokens = new HashSet<string>();
        // The account a sign-in id leads to where a transfer moved it (0: none).
        private readonly Dictionary<int, int> _signIns = new Dictionary<int, int>();
        private const int NONCES_KEPT = 1000;
        private int _nextUserId = 1000;
        private int _nextObjectId = 1;

        public MasterData Master { get; private set; }

        /// <summary>
        /// Draws of the gacha; seeded so a run can be repeated.
        /// </summary>
        public Random Random { get; private set; }

        public Dictionary<int, GuildState> Guilds = new Dictionary<int, GuildState>();

        public List<ChatLine> Chat = new List<ChatLine>();

        // The chat rooms' open connections, to which a new line is pushed.
        public readonly ChatSockets ChatSockets = new ChatSockets();

        public List<FriendRequest> FriendRequests = new List<FriendRequest>();

        /// <summary>
        /// Join requests of users to guilds, and scouts of users by guilds.
        /// </summary>
        public List<GuildInvitation> GuildEntries = new List<GuildInvitation>();

        public List<GuildInvitation> GuildScouts = new List<GuildInvitation>();

        /// <summary>
        /// The users signed up from the master data's players, by user id; and their guilds, by guild id.
        /// </summary>
        public readonly Dictionary<int, PlayerMaster> MasterPlayers = new Dictionary<int, PlayerMaster>();

        public readonly Dictionary<int, PlayerGuildMaster> MasterGuilds = new Dictionary<int, PlayerGuildMaster>();

        public Store(MasterData master, int seed)
        {
            Master = master;
            Random = new Random(seed);
            AddMasterPlayers();
        }

        /// <summary>
        /// The other players of the master data: ordinary users (they sign up as anyone does, with a
        /// password nobody knows) and the guilds they run.
        /// </summary>
        private void AddMasterPlayers()
        {
            foreach (var player in Master.Players ?? new List<PlayerMaster>())
            {
                var user = Register(player.Name, Convert.ToBase64String(RandomNumberGenerator.GetBytes(18)), null);
                user.Rank = Math.Max(1, player.Rank);
                user.LastLoginAt = Now;
                user.ArenaPoints = player.ArenaPoints;
                user.ArenaWins = player.ArenaWins;
                user.ArenaLosses = player.ArenaLosses;
                MasterPlayers.Add(user.Id, player);
            }
            foreach (var entry in Master.Guilds ?? new List<PlayerGuildMaster>())
            {
                var master = MasterPlayers.First(p => p.Value.Name == entry.Master).Key;
                var guild = new GuildState
                {
                    Id = NextId(), Name = entry.Name, IconId = entry.IconId, MasterId = master, CreatedAt = Now, AutoApprove = entry.AutoApprove,
                    PlayStyle = entry.PlayStyle, ActivityTime = entry.ActivityTime,
                    Introduction = entry.Introduction ?? string.Empty, Message = entry.Message ?? string.Empty
                };
                foreach (var member in MasterPlayers.Where(p => p.Value.Guild == entry.Name).Select(p => _users[p.Key]))
                {
                    guild.Members.Add(member.Id);
                    member.GuildId = guild.Id;
                    member.GuildMemberType = (int) (member.Id == master ? App.Models.Post.PostType.Master : App.Models.Post.PostType.NonPost);
                }
                Guilds.Add(guild.Id, guild);
                MasterGuilds.Add(guild.Id, entry);
            }
        }

        public static long Now
        {
            get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        }

        public IEnumerable<UserState> Users
        {
            get { return _users.Values; }
        }

        public int NextId()
        {
            return _nextObjectId++;
        }

        public UserState Register(string name, string password, string textId)
        {
            if (string.IsNullOrEmpty(password))
            {
                throw ApiError.BadRequest("a password is needed");
            }
            var start = Master.Start;
            var user = new UserState
            {
                Id = _nextUserId++,
                Password = password,
                Name = string.IsNullOrEmpty(name) ? "Player" : name,
                TextId = textId,
                Icon = start.Icon,
                Gold = start.Gold,
                FreeGem = start.FreeGem,
                SubCurrency = start.SubCurrency,
                Bp = start.Bp,
                MaxBp = start.MaxBp,
                Ap = start.Ap,
                MaxAp = start.MaxAp,
                ApCountedAt = Now,
                CharacterCapacity = start.CharacterCapacity,
                EquipmentCapacity = start.EquipmentCapacity,
                ItemCapacity = start.ItemCapacity,
                CreatedAt = Now
            };
            foreach (var characterId in start.Units) AddUnit(user, characterId);
            foreach (var equipmentId in start.Equipments) AddEquipment(user, equipmentId);
            foreach (var item in start.Items) AddItem(user, item.Id, item.Count);
            // The first party holds the starting units in order.
            user.Parties[1] = new int[6];
            for (var i = 0; i < user.Units.Count && i < 5; i++) user.Parties[1][i] = user.Units[i].Id;
            // The first arena party holds them too.
            user.Parties[UnitHandlers.PARTY_SLOTS + 1] = (int[]) user.Parties[1].Clone();
            user.PartnerUnitId = user.Units.Count > 0 ? user.Units[0].Id : 0;
            user.ClearedQuests.UnionWith(start.ClearedQuests ?? new List<int>());
            user.ArenaPoints = start.ArenaPoints;
            foreach (var grown in start.GrownUnits ?? new List<GrownUnit>())
            {
                var unit = AddUnit(user, grown.Id);
                if (grown.Grade > 0) unit.Grade = grown.Grade;
                if (grown.Level > 0)
                {
                    unit.Level = grown.Level;
                    unit.Experience = Models.LevelThreshold(grown.Level);
                }
            }
            foreach (var present in start.Presents)
            {
                user.Presents.Add(new PresentEntry
                {
                    Id = NextId(), Text = present.Text, Type = present.Type, MasterId = present.Id,
                    Count = present.Count, CreatedAt = Now
                });
            }
            _users.Add(user.Id, user);
            // The players who ask each newcomer to be friends, and the guilds that scout each newcomer
            // (the master data's players are all there from the start: no newcomers to each other).
            if (MasterPlayers.Count < (Master.Players ?? new List<PlayerMaster>()).Count)
            {
                return user;
            }
            foreach (var asker in MasterPlayers.Where(p => p.Value.AsksNewPlayers))
            {
                FriendRequests.Add(new FriendRequest { Id = NextId(), From = asker.Key, To = user.Id });
            }
            foreach (var guild in MasterGuilds.Where(g => g.Value.ScoutsNewPlayers))
            {
                GuildScouts.Add(new GuildInvitation { Id = NextId(), GuildId = guild.Key, UserId = user.Id });
            }
            return user;
        }

        /// <summary>
        /// A new token each time: the last login is the one that counts.
        /// </summary>
        public string IssueToken(UserState user)
        {
            if (user.Token != null)
            {
                _tokens.Remove(user.Token);
                _retiredTokens.Add(user.Token);
            }
            var bytes = new byte[24];
            RandomNumberGenerator.Fill(bytes);
            user.Token = Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').TrimEnd('=');
            _tokens[user.Token] = user.Id;
            user.LastLoginAt = Now;
            return user.Token;
        }

        /// <summary>
        /// Data transfer: the account behind a link credential keeps its id and moves to the device,
        /// which signs in to it with its own id and password next time (its former devices to none);
        /// the device's own account is dropped.
        /// </summary>
        public void Transfer(UserState source, UserState device)
        {
            if (source.Token != null) _tokens.Remove(source.Token);
            _users.Remove(device.Id);
            foreach (var guild in Guilds.Values) guild.Members.Remove(device.Id);
            foreach (var other in _users.Values) other.Friends.Remove(device.Id);
            FriendRequests.RemoveAll(r => r.From == device.Id || r.To == device.Id);
            GuildEntries.RemoveAll(e => e.UserId == device.Id);
            GuildScouts.RemoveAll(e => e.UserId == device.Id);
            foreach (var signIn in _signIns.Where(s => s.Value == source.Id).ToList()) _signIns[signIn.Key] = 0;
            _signIns[source.Id] = 0;
            _signIns[device.Id] = source.Id;
            source.Password = device.Password;
            source.Token = device.Token;
            _tokens[device.Token] = source.Id;
            source.DataLinkToken = null;
        }

        /// <summary>
        /// The account a device signs in to with the id it holds: the account of that id, unless a
        /// transfer moved it (Transfer).
        /// </summary>
        public UserState SignInUser(int id)
        {
            int account;
            return _signIns.TryGetValue(id, out account) ? FindUser(account) : FindUser(id);
        }

        public UserState FindUser(int id)
        {
            UserState user;
            return _users.TryGetValue(id, out user) ? user : null;
        }

        public UserState RequireUser(int id)
        {
            var user = FindUser(id);
            if (user == null) throw ApiError.NotFound("no user " + id);
            return user;
        }

        /// <summary>
        /// The user of the bearer token that ApiClient sends; a missing or unknown token, or a
        /// X-Game-User-Id header naming someone else, is refused with 401, which the client turns
        /// into its "back to title" popup.
        /// </summary>
        public UserState Authenticate(Dictionary<string, string> headers)
        {
            string authorization;
            if (!headers.TryGetValue("Authorization", out authorization) || !authorization.StartsWith("Bearer "))
            {
                throw ApiError.Unauthorized("no token");
            }
            int id;
            var token = authorization.Substring("Bearer ".Length).Trim();
            if (!_tokens.TryGetValue(token, out id))
            {
                // A token that a later login replaced: the account is in use elsewhere (409, the
                // client's "logged in on another device" popup).
                if (_retiredTokens.Contains(token)) throw ApiError.Conflict("logged in elsewhere");
                throw ApiError.Unauthorized("unknown token");
            }
            string claimed;
            if (headers.TryGetValue("X-Game-User-Id", out claimed) && !string.IsNullOrEmpty(claimed) && claimed != id.ToString())
            {
                throw ApiError.Unauthorized("token of another user");
            }
            var user = _users[id];
            // Each request carries a new nonce (ApiClient builds the headers per attempt), so a
            // nonce seen before is a replayed request.
            string nonce;
            if (headers.TryGetValue("X-Nonce", out nonce) && !string.IsNullOrEmpty(nonce))
            {
                if (user.Nonces.Contains(nonce)) throw ApiError.Conflict("replayed request");
                user.Nonces.Add(nonce);
                user.NonceOrder.Enqueue(nonce);
                if (user.NonceOrder.Count > NONCES_KEPT) user.Nonces.Remove(user.NonceOrder.Dequeue());
            }
            RecoverAp(user);
            return user;
        }

        /// <summary>
        /// AP comes back one point per ApRecoverSeconds, up to the maximum.
        /// </summary>
        public void RecoverAp(UserState user)
        {
            var step = Math.Max(1, Master.ApRecoverSeconds);
            var now = Now;
            if (user.Ap >= user.MaxAp)
            {
                user.ApCountedAt = now;
                return;
            }
            var gained = (int) ((now - user.ApCountedAt) / step);
            if (gained <= 0) return;
            user.Ap = Math.Min(user.MaxAp, user.Ap + gained);
            user.ApCountedAt += gained * (long) step;
        }

        public uint ApRecoverSeconds(UserState user)
        {
            if (user.Ap >= user.MaxAp) return 0;
            var step = Math.Max(1, Master.ApRecoverSeconds);
            return (uint) Math.Max(0, step - (Now - user.ApCountedAt));
        }

        public OwnedUnit AddUnit(UserState user, int characterId)
        {
            var master = Master.Character(characterId);
            var unit = new OwnedUnit { Id = NextId(), CharacterId = characterId, Grade = master.Grade, AcquiredAt = Now };
            user.Units.Add(unit);
            if (!user.Acquired.ContainsKey(characterId)) user.Acquired[characterId] = unit.AcquiredAt;
            return unit;
        }

        public OwnedEquipment AddEquipment(UserState user, int masterId)
        {
            Master.Equipment(masterId);
            var equipment = new OwnedEquipment { Id = NextId(), MasterId = masterId, AcquiredAt = Now };
            user.Equipments.Add(equipment);
            return equipment;
        }

        public void AddItem(UserState user, int itemId, int count)
        {
            Master.Item(itemId);
            int held;
            user.Items.TryGetValue(itemId, out held);
            user.Items[itemId] = held + count;
        }

        public void UseItem(UserState user, int itemId, int count)
        {
            int held;
            user.Items.TryGetValue(itemId, out held);
            if (held < count) throw ApiError.PreconditionFailed("not enough of item " + itemId);
            if (held == count) user.Items.Remove(itemId);
            else user.Items[itemId] = held - count;
        }

        public void SpendGold(UserState user, int amount)
        {
            if (amount < 0 || user.Gold < amount) throw ApiError.PreconditionFailed("not enough gold");
            user.Gold -= amount;
        }

        /// <summary>
        /// Only free gems exist here: nothing grants paid currency.
        /// </summary>
        public void SpendGem(UserState user, int amount)
        {
            if (amount < 0 || user.FreeGem < amount) throw ApiError.PreconditionFailed("not enough gems");
            user.FreeGem -= amount;
        }

        /// <summary>
        /// Gives what a present or a shop line names: item, equipment or character.
        /// </summary>
        public object Grant(UserState user, string type, int id, int amount)
        {
            switch (type)
            {
                case "item":
                    AddItem(user, id, amount);
                    return null;
                case "equipment":
                    OwnedEquipment equipment = null;
                    for (var i = 0; i < Math.Max(1, amount); i++) equipment = AddEquipment(user, id);
                    return equipment;
                case "character":
                    OwnedUnit unit = null;
                    for (var i = 0; i < Math.Max(1, amount); i++) unit = AddUnit(user, id);
                    return unit;
                default:
                    throw new InvalidOperationException("unknown reward type " + type);
            }
        }

        public OwnedUnit Unit(UserState user, int unitId)
        {
            var unit = user.Units.FirstOrDefault(u => u.Id == unitId);
            if (unit == null) throw ApiError.NotFound("no unit " + unitId);
            return unit;
        }

        public OwnedEquipment Equipment(UserState user, int equipmentId)
        {
            var equipment = user.Equipments.FirstOrDefault(e => e.Id == equipmentId);
            if (equipment == null) throw ApiError.NotFound("no equipment " + equipmentId);
            return equipment;
        }

        /// <summary>
        /// Rank rises every 100 experience points times the rank.
        /// </summary>
        public static int NecessaryExperience(int rank)
        {
            return rank * 100;
        }

        public void GainExperience(UserState user, int amount)
        {
            user.Experience += amount;
            while (user.Experience >= NecessaryExperience(user.Rank))
            {
                user.Experience -= NecessaryExperience(user.Rank);
                user.Rank++;
                // A rank up fills AP, as such games do.
                user.Ap = Math.Max(user.Ap, user.MaxAp);
            }
        }
    }

    public class GuildState
    {
        public int Id;
        public string Name;
        public string Introduction;
        public string Message;
        public int IconId;
        public bool AutoApprove;
        /// <summary>Guild.PlayStyle and Guild.ActivityTime as the guild's profile sets them (0 for none).</summary>
        public int PlayStyle;
        public int ActivityTime;
        public int MasterId;
        public List<int> Members = new List<int>();
        public List<string> History = new List<string>();
        public long CreatedAt;
    }

    public class FriendRequest
    {
        public int Id;
        public int From;
        public int To;
    }

    /// <summary>
    /// A join request (the user asks) or a scout (the guild asks); the other side accepts or declines.
    /// </summary>
    public class GuildInvitation
    {
        public int Id;
        public int GuildId;
        public int UserId;
    }

    public class ChatLine
    {
        public int Id;
        public int RoomId;
        public int GuildId;
        public int From;
        public string Message;
        public int Stamp;
        public long At;
    }
}
