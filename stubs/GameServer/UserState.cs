// Stand-in for the game's server: what the server holds for one user, changed by the calls that change it.
using System.Collections.Generic;

namespace GameServer
{
    public class UserState
    {
        public int Id;
        public string Password;
        public string Token;
        public string Name;
        public string TextId;
        public string Icon;
        public int Rank = 1;
        public int Experience;
        public int Gold;
        public int FreeGem;
        public int SubCurrency;
        public int Bp;
        public int MaxBp;
        public int Ap;
        public int MaxAp;
        public long ApCountedAt;
        public int CharacterCapacity;
        public int EquipmentCapacity;
        public int ItemCapacity;
        public uint BirthYear;
        public uint BirthMonth;
        public int PartnerUnitId;
        public long CreatedAt;
        public long LastLoginAt;
        public string Tutorial = "start";
        public int LoginDays;
        public long LastLoginBonusDay = -1;
        public bool LoginBonusShown = true;
        public int GuildId;
        public int ArenaPoints;
        public string DataLinkToken;
        public long DataLinkCreatedAt;
        public int ArenaStreak;
        public int ArenaWins;
        public int ArenaLosses;
        /// <summary>The arena classes whose reward the user has received.</summary>
        public HashSet<int> ArenaClassRewards = new HashSet<int>();
        public int GuildMemberType;
        /// <summary>The home page scenarios opened, by id.</summary>
        public HashSet<int> MypageScenariosSeen = new HashSet<int>();
        /// <summary>Offered as a supporter (SupportUserHttp.Entry at login).</summary>
        public bool SupportEntry;
        /// <summary>Won battles that used this user's partner as supporter since the last flush.</summary>
        public int SupportUses;

        public HashSet<string> Nonces = new HashSet<string>();
        public Queue<string> NonceOrder = new Queue<string>();

        public List<OwnedUnit> Units = new List<OwnedUnit>();
        public List<OwnedEquipment> Equipments = new List<OwnedEquipment>();
        public Dictionary<int, int> Items = new Dictionary<int, int>();
        public Dictionary<int, int[]> Parties = new Dictionary<int, int[]>();
        public List<PresentEntry> Presents = new List<PresentEntry>();
        public List<PresentEntry> PresentLog = new List<PresentEntry>();
        public Dictionary<string, int> Counters = new Dictionary<string, int>();
        public HashSet<int> MissionsReceived = new HashSet<int>();
        public HashSet<int> DistributionsReceived = new HashSet<int>();
        public HashSet<int> Friends = new HashSet<int>();
        public HashSet<int> HiddenRecommends = new HashSet<int>();
        public List<int> GreetingsInbox = new List<int>();
        public HashSet<int> GreetedToday = new HashSet<int>();
        public long GreetingDay;
        public HashSet<int> DissolvedGuildsSeen = new HashSet<int>();
        public HashSet<int> SeenAnnounces = new HashSet<int>();
        public HashSet<string> SubTutorialsSeen = new HashSet<string>();
        public HashSet<int> IconsSeen = new HashSet<int>();
        public HashSet<int> GuildIconsSeen = new HashSet<int>();
        public HashSet<uint> MessagesRead = new HashSet<uint>();
        public HashSet<int> LibrarySeen = new HashSet<int>();
        // The glossary's words read, by word id, with when.
        public Dictionary<int, long> WordsSeen = new Dictionary<int, long>();
        /// <summary>When each character was first acquired: the library keeps it after the unit is gone.</summary>
        public Dictionary<int, long> Acquired = new Dictionary<int, long>();
        /// <summary>The last chat line read, by personal room id (a guild's chat under minus the guild id).</summary>
        public Dictionary<int, int> ChatRead = new Dictionary<int, int>();
        public HashSet<int> ClearedQuests = new HashSet<int>();
        /// <summary>The quest goals reached, as (quest id, goal index).</summary>
        public HashSet<(int, int)> QuestAchievements = new HashSet<(int, int)>();
        public Dictionary<int, int> GachaDraws = new Dictionary<int, int>();
        public Dictionary<int, int> SalesBought = new Dictionary<int, int>();
        public Dictionary<int, BattleProgress> Battles = new Dictionary<int, BattleProgress>();
        /// <summary>Events whose first visit (and its key gift) this user has had.</summary>
        public HashSet<int> EventsVisited = new HashSet<int>();
        /// <summary>Until when a key keeps each event's limited quests open, by event id.</summary>
        public Dictionary<int, long> EventQuestsOpenUntil = new Dictionary<int, long>();
        /// <summary>When each limited quest's battles ended, by quest id: its tries are counted by the day.</summary>
        public Dictionary<int, List<long>> LimitedQuestPlays = new Dictionary<int, List<long>>();
        /// <summary>The story episodes begun and not yet read to their end, by quest id.</summary>
        public HashSet<int> EpisodesStarted = new HashSet<int>();
        /// <summary>The character episodes read, by episode id.</summary>
        public HashSet<int> CharacterEpisodesRead = new HashSet<int>();
        /// <summary>Until when a key keeps each quest group open, by group id.</summary>
        public Dictionary<int, long> QuestGroupsOpenUntil = new Dictionary<int, long>();

        public void Count(string counter, int by = 1)
        {
            int counted;
            Counters.TryGetValue(counter, out counted);
            Counters[counter] = counted + by;
        }

        public int Counter(string counter)
        {
            int counted;
            return Counters.TryGetValue(counter, out counted) ? counted : 0;
        }
    }

    public class OwnedUnit
    {
        public int Id;
        public int CharacterId;
        public int Grade = 1;
        public int Level = 1;
        public int Experience;
        public int BreakLimit;
        public bool Locked;
        public bool IsNew = true;
        public long AcquiredAt;
    }

    public class OwnedEquipment
    {
        public int Id;
        public int MasterId;
        public int Level = 1;
        public int Experience;
        public bool Locked;
        public bool IsNew = true;
        public int EquipperId;
        public long AcquiredAt;
    }

    public class DropItemEntry
    {
        public string Type;
        public int Id;
        public int Count;
    }

    public class PresentEntry
    {
        public int Id;
        public string Text;
        public string Type;
        public int MasterId;
        public int Count;
        public long CreatedAt;
        public long ReceivedAt;
    }

    public class BattleProgress
    {
        public int Id;
        public int QuestId;
        public int ChapterId;
        public int Slot;
        public int Continues;
        public bool Consumed;
        public bool Ended;
        public bool IsMatch;
        public int RivalId;
        /// <summary>The user whose partner came along as supporter, or 0.</summary>
        public int SupporterId;
        /// <summary>What the enemies may drop: gold in all, and (type, id) of the items.</summary>
        public int DropGold;
        public List<DropItemEntry> Drops = new List<DropItemEntry>();
    }
}
