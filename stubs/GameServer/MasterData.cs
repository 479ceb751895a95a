// Stand-in for the game's server: the master data (units, quests, gacha lots, shop lines...) read from master.json.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public class MasterData
    {
        public StartMaster Start { get; set; }
        public ExpansionMaster Expansion { get; set; }
        /// <summary>Gems a BP recovery costs, by the type the client sends ("half", "full").</summary>
        public Dictionary<string, int> BpRecoveryGems { get; set; }
        public int ApRecoverSeconds { get; set; }
        /// <summary>The three goals of every battle quest, in the order the client shows them.</summary>
        public List<AchievementMaster> QuestAchievements { get; set; }
        public List<SkillMaster> Skills { get; set; }
        public List<CharacterMaster> Characters { get; set; }
        public List<EquipmentMasterData> Equipments { get; set; }
        public List<ItemMaster> Items { get; set; }
        public List<WorldMaster> Worlds { get; set; }
        public List<GachaMaster> Gachas { get; set; }
        public List<ShowCaseMaster> ShowCases { get; set; }
        public List<EtherMaster> Ethers { get; set; }
        public List<EtherRateMaster> EtherRates { get; set; }
        public LoginBonusMaster LoginBonus { get; set; }
        public List<AnnounceMaster> Announces { get; set; }
        public List<MissionMasterData> Missions { get; set; }
        public List<DistributionMaster> Distributions { get; set; }
        public List<UserIconMaster> UserIcons { get; set; }
        public List<GuildIconMaster> GuildIcons { get; set; }
        public List<EventMaster> Events { get; set; }
        /// <summary>Other players the server holds from the start, signed up as any user is.</summary>
        public List<PlayerMaster> Players { get; set; }
        /// <summary>The guilds of those players.</summary>
        public List<PlayerGuildMaster> Guilds { get; set; }
        /// <summary>The arena's classes in order, from the first (from 0 points), each with its reward.</summary>
        public List<ArenaClassMaster> ArenaClasses { get; set; }
        /// <summary>The rate a season's reward is multiplied by for the ranks 1 to 6.</summary>
        public List<float> ArenaRankingBonus { get; set; }
        public List<MypageScenarioMaster> MypageScenarios { get; set; }
        public CharacterEpisodeMaster CharacterEpisodes { get; set; }

        public static MasterData Load(string path)
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            return JsonSerializer.Deserialize<MasterData>(File.ReadAllText(path), options);
        }

        public CharacterMaster Character(int id)
        {
            var found = Characters.FirstOrDefault(c => c.Id == id);
            if (found == null) throw ApiError.NotFound("no character " + id);
            return found;
        }

        /// <summary>
        /// A skill as the client's battle reads it: its id and its body, the skill's JSON text.
        /// </summary>
        public App.Models.Skill Skill(int id)
        {
            var found = Skills.FirstOrDefault(s => s.Id == id);
            if (found == null) throw ApiError.NotFound("no skill " + id);
            return new App.Models.Skill { id = found.Id, body = found.Body.GetRawText() };
        }

        public EquipmentMasterData Equipment(int id)
        {
            var found = Equipments.FirstOrDefault(e => e.Id == id);
            if (found == null) throw ApiError.NotFound("no equipment " + id);
            return found;
        }

        public ItemMaster Item(int id)
        {
            var found = Items.FirstOrDefault(i => i.Id == id);
            if (found == null) throw ApiError.NotFound("no item " + id);
            return found;
        }

        public IEnumerable<ChapterMaster> Chapters
        {
            get { return Worlds.SelectMany(w => w.Chapters); }
        }

        /// <summary>
        /// The worlds' chapters and the events' own.
        /// </summary>
        public IEnumerable<ChapterMaster> AllChapters
        {
            get { return Chapters.Concat(Events.SelectMany(e => new[] { e.Chapter, e.LimitedChapter })); }
        }

        public QuestMaster Quest(int id)
        {
            var found = AllChapters.SelectMany(c => c.Quests).FirstOrDefault(q => q.Id == id);
            if (found == null) throw ApiError.NotFound("no quest " + id);
            return found;
        }
    }

    public class StartMaster
    {
        public int Gold { get; set; }
        public int FreeGem { get; set; }
        public int SubCurrency { get; set; }
        public int Bp { get; set; }
        public int MaxBp { get; set; }
        public int Ap { get; set; }
        public int MaxAp { get; set; }
        public int CharacterCapacity { get; set; }
        public int EquipmentCapacity { get; set; }
        public int ItemCapacity { get; set; }
        public string Icon { get; set; }
        public List<int> Units { get; set; }
        /// <summary>Units the player starts with outside the party, further grown than a new unit (a grade or level of 0 keeps the new unit's).</summary>
        public List<GrownUnit> GrownUnits { get; set; }
        public List<int> Equipments { get; set; }
        public List<ItemCount> Items { get; set; }
        public List<PresentMaster> Presents { get; set; }
        /// <summary>The quests a new player has cleared (none unless a master file gives some).</summary>
        public List<int> ClearedQuests { get; set; }
        /// <summary>A new player's arena points.</summary>
        public int ArenaPoints { get; set; }
    }

    public class GrownUnit
    {
        public int Id { get; set; }
        public int Grade { get; set; }
        public int Level { get; set; }
    }

    public class ItemCount
    {
        public int Id { get; set; }
        public int Count { get; set; }
    }

    public class PresentMaster
    {
        public string Text { get; set; }
        /// <summary>item, equipment, character, summon (a ticket for one draw of gacha Id), or selectable (a ticket for one first-grade unit of rarity Id, of the player's choice).</summary>
        public string Type { get; set; }
        public int Id { get; set; }
        public int Count { get; set; }
    }

    /// <summary>An operator's gift, moved into every player's present box from its start time on.</summary>
    public class DistributionMaster
    {
        public int Id { get; set; }
        public long Start { get; set; }
        public PresentMaster Gift { get; set; }
    }

    public class ExpansionMaster
    {
        public int Step { get; set; }
        public int GemCost { get; set; }
    }

    public class CharacterMaster
    {
        public int Id { get; set; }
        public int GroupId { get; set; }
        public int Grade { get; set; }
        public int Rarity { get; set; }
        public string Name { get; set; }
        public string Element { get; set; }
        public int UnitType { get; set; }
        public int Hp { get; set; }
        public int Attack { get; set; }
        public int Defence { get; set; }
        public int Agility { get; set; }
        public string ResourceId { get; set; }
        public int Skill { get; set; }
        public List<int> ActiveSkills { get; set; }
        // The lines a unit says when first received.
        public List<string> Introduction { get; set; }
    }

    public class SkillMaster
    {
        public int Id { get; set; }
        public JsonElement Body { get; set; }
    }

    public class EquipmentMasterData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Rarity { get; set; }
        public string Main { get; set; }
        public int Value { get; set; }
        public string ResourceId { get; set; }
    }

    public class ItemMaster
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Category { get; set; }
        public int Rarity { get; set; }
        public string ResourceId { get; set; }
        /// <summary>The name the client uses in paths, e.g. /users/myself/items/ap_recover_full/use.</summary>
        public string Key { get; set; }
    }

    public class WorldMaster
    {
        public int Id { get; set; }
        public List<ChapterMaster> Chapters { get; set; }
    }

    public class ChapterMaster
    {
        public int Id { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public List<QuestMaster> Quests { get; set; }
        /// <summary>Sent to the present box once every quest of the chapter is cleared; none when absent.</summary>
        public PresentMaster CompleteReward { get; set; }
    }

    /// <summary>
    /// A battle quest's goal: its clear, within a number of turns, or with no unit lost.
    /// </summary>
    public class AchievementMaster
    {
        public string Description { get; set; }
        /// <summary>The most turns the clear may take (0: any).</summary>
        public int Turns { get; set; }
        public bool NoUnitLost { get; set; }
    }

    public class QuestMaster
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Ap { get; set; }
        public int Gold { get; set; }
        public int Experience { get; set; }
        /// <summary>Level of the enemies.</summary>
        public int Level { get; set; }
        /// <summary>The character ids of the enemies, wave by wave; the last wave is the boss.</summary>
        public List<List<int>> Waves { get; set; }
        /// <summary>A story episode's number in its chapter (its scenario); 0 for a battle.</summary>
        public int Episode { get; set; }
        /// <summary>The quest group a key opens for a while (special quests); 0 for none.</summary>
        public int Group { get; set; }
        /// <summary>The kind of key that opens the group (OpenTimeLimit.KeyType: 1 the dungeon key).</summary>
        public int OpenKey { get; set; }
    }

    /// <summary>
    /// A limited-quest event: its own quests, and limited quests that a key opens for a while.
    /// </summary>
    public class EventMaster
    {
        public int Id { get; set; }
        public string ResourceId { get; set; }
        public string BgmId { get; set; }
        /// <summary>Unix seconds: the play period runs from Start to PlayEnd, the loot period from there to LootEnd.</summary>
        public long Start { get; set; }
        public long PlayEnd { get; set; }
        public long LootEnd { get; set; }
        public int KeyItem { get; set; }
        /// <summary>Keys given on the user's first visit in the play period.</summary>
        public int KeyGift { get; set; }
        /// <summary>Keys one opening of the limited quests takes.</summary>
        public int KeyCost { get; set; }
        public int CurrencyItem { get; set; }
        /// <summary>How long the limited quests stay open once opened.</summary>
        public int OpenMinutes { get; set; }
        /// <summary>Tries each limited quest allows.</summary>
        public int Challenges { get; set; }
        public int HowToPlayPages { get; set; }
        /// <summary>The show case of the event's exchange shop.</summary>
        public int ShowCase { get; set; }
        public ChapterMaster Chapter { get; set; }
        public ChapterMaster LimitedChapter { get; set; }
    }

    public class GachaMaster
    {
        public int CategoryId { get; set; }
        public int Id { get; set; }
        public int Kind { get; set; }
        public string Banner { get; set; }
        /// <summary>The image of its category's rates (from the lot's weights), which the client's rates popup shows.</summary>
        public string EmissionRate { get; set; }
        public GachaCostMaster Cost { get; set; }
        public int Times { get; set; }
        public List<LotEntry> Lot { get; set; }
    }

    public class GachaCostMaster
    {
        public int ItemId { get; set; }
        /// <summary>GachaCost.CostKind: 0 gem, 1 item (ItemId), 2 coin (gold).</summary>
        public int Kind { get; set; }
        public int Amount { get; set; }
    }

    public class LotEntry
    {
        public int Character { get; set; }
        public int Equipment { get; set; }
        public int Item { get; set; }
        public int Weight { get; set; }
    }

    /// <summary>An ether: the item that counts it, its mana (CharacterGroupMaster.Element) and size (1 small, 2 medium, 3 large).</summary>
    public class EtherMaster
    {
        public int Id { get; set; }
        public int Item { get; set; }
        public int Mana { get; set; }
        public int Rank { get; set; }
    }

    /// <summary>How many ethers of a size make one of a larger size, and the gold each such exchange costs.</summary>
    public class EtherRateMaster
    {
        public int Id { get; set; }
        public int From { get; set; }
        public int To { get; set; }
        public int Ether { get; set; }
        public int Gold { get; set; }
    }

    public class ShowCaseMaster
    {
        public int Id { get; set; }
        public List<SalesItemMaster> Items { get; set; }
    }

    public class SalesItemMaster
    {
        public int Id { get; set; }
        /// <summary>SalesItem.ItemType: 0 currency (paid, store only), 1 character, 2 equipment, 3 item.</summary>
        public int Type { get; set; }
        public int ItemId { get; set; }
        public int CharacterId { get; set; }
        public int EquipmentId { get; set; }
        public int Count { get; set; }
        public int Price { get; set; }
        /// <summary>Pricing.PaidType: 0 real money, 1 paid currency only, 2 gems, 3 sub currency, 4 gold, 6 PVP points.</summary>
        public int Paid { get; set; }
        /// <summary>For PVP points and items (5): the key of the item paid (e.g. "arena_coin", "event_coin").</summary>
        public string Currency { get; set; }
        public int Limit { get; set; }
        public string PaymentItemId { get; set; }
    }

    public class LoginBonusMaster
    {
        public int Id { get; set; }
        public List<LoginBonusRewardMaster> Rewards { get; set; }
    }

    public class LoginBonusRewardMaster
    {
        public int Day { get; set; }
        public string Type { get; set; }
        public int Id { get; set; }
        public int Amount { get; set; }
    }

    public class AnnounceMaster
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public uint Start { get; set; }
        /// <summary>When it ended and became one of the past announcements; 0 for one that runs on.</summary>
        public uint End { get; set; }
    }

    public class MissionMasterData
    {
        public int Id { get; set; }
        public string Kind { get; set; }
        public string Description { get; set; }
        public string Counter { get; set; }
        public int Required { get; set; }
        /// <summary>Sent to the present box when received.</summary>
        public PresentMaster Reward { get; set; }
        /// <summary>The event whose mission this is (its own list); 0 for the daily, weekly and beginner ones.</summary>
        public int Event { get; set; }
    }

    /// <summary>
    /// A scenario the home page plays once its quest is cleared (an event scenario: its resource and chapter).
    /// </summary>
    public class MypageScenarioMaster
    {
        public int Id { get; set; }
        public string ResourceId { get; set; }
        public int Chapter { get; set; }
        /// <summary>The quest whose clearing makes it due.</summary>
        public int After { get; set; }
    }

    public class GuildIconMaster
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ResourceId { get; set; }
        /// <summary>An event icon (GuildIcon.IconType.Event); the others are normal ones.</summary>
        public bool Event { get; set; }
    }

    public class UserIconMaster
    {
        public int Id { get; set; }
        public string ResourceId { get; set; }
        public bool Special { get; set; }
        /// <summary>A special icon's status bonus: the parameter's label as the client reads it, and the amount.</summary>
        public string EffectParameter { get; set; }
        public int EffectAmount { get; set; }
    }

    public class PlayerMaster
    {
        public string Name { get; set; }
        public int Rank { get; set; }
        /// <summary>The name of the player's guild (PlayerGuildMaster.Name), or none.</summary>
        public string Guild { get; set; }
        /// <summary>Sends a friend request to each player who signs up.</summary>
        public bool AsksNewPlayers { get; set; }
        /// <summary>Greets each friend once a day.</summary>
        public bool GreetsFriends { get; set; }
        /// <summary>Asks to join each guild founded, while in none.</summary>
        public bool AsksNewGuilds { get; set; }
        public int ArenaPoints { get; set; }
        public int ArenaWins { get; set; }
        public int ArenaLosses { get; set; }
    }

    public class ArenaClassMaster
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>The arena points from which a player is in the class.</summary>
        public int Points { get; set; }
        /// <summary>The reward for reaching the class: free gems and sub currency.</summary>
        public int Gems { get; set; }
        public int SubCurrency { get; set; }
    }

    /// <summary>
    /// Each character's episodes: as many as the gems their first reading gives, in order of their kind; the
    /// reward is shown as the item of this name and resource.
    /// </summary>
    public class CharacterEpisodeMaster
    {
        public List<int> Gems { get; set; }
        public string RewardName { get; set; }
        public string RewardResourceId { get; set; }
    }

    public class PlayerGuildMaster
    {
        public string Name { get; set; }
        /// <summary>The name of the player who runs it (PlayerMaster.Name).</summary>
        public string Master { get; set; }
        public string Introduction { get; set; }
        public string Message { get; set; }
        public int IconId { get; set; }
        public bool AutoApprove { get; set; }
        /// <summary>Guild.PlayStyle and Guild.ActivityTime (0 for none).</summary>
        public int PlayStyle { get; set; }
        public int ActivityTime { get; set; }
        /// <summary>Scouts each player who signs up.</summary>
        public bool ScoutsNewPlayers { get; set; }
    }
}
