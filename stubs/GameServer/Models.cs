// Stand-in for the game's server: builds the App.Models messages from what the store holds and the master data.
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;

namespace GameServer
{
    public static class Models
    {

        // The client's top grade (Grade.MAX): evolution stops there and limit breaks start.
        public const int MAX_GRADE = 7;
        public const int MAX_EQUIPMENT_LEVEL = 20;

        public static App.Models.GameUser GameUser(Store store, UserState user)
        {
            return new App.Models.GameUser
            {
                id = user.Id,
                name = user.Name,
                icon = user.Icon,
                rank = user.Rank,
                maxRank = 999,
                last_login_at = (uint) user.LastLoginAt,
                bp = Bp(user),
                ap = Ap(store, user),
                experience = user.Experience,
                necessary_experience = Store.NecessaryExperience(user.Rank),
                character_capacity = user.CharacterCapacity,
                equipment_capacity = user.EquipmentCapacity,
                item_capacity = user.ItemCapacity,
                birth_year = user.BirthYear,
                birth_month = user.BirthMonth,
                guildID = user.GuildId,
                guildMemberType = user.GuildMemberType
            };
        }

        public static BP Bp(UserState user)
        {
            return new BP { bp = (uint) user.Bp, maxBp = (uint) user.MaxBp, recoverSeconds = 0 };
        }

        public static AP Ap(Store store, UserState user)
        {
            return new AP { ap = (uint) user.Ap, maxAp = (uint) user.MaxAp, recoverSeconds = store.ApRecoverSeconds(user) };
        }

        public static CharacterGroupMaster Group(CharacterMaster master)
        {
            return new CharacterGroupMaster
            {
                ID = (uint) master.GroupId,
                personGroup = new PersonGroupMaster { ID = (uint) master.GroupId, worldID = 1, name = master.Name, yomi = master.Name },
                // The client reads the group's element as the number of the element (GroupFactory.ToElement).
                element = ((int) QuestHandlers.ElementOf(master.Element)).ToString(),
                unitType = (CharacterGroupMaster.UnitType) master.UnitType,
                materialType = CharacterGroupMaster.MaterialType.CHARACTER,
                graduate = string.Empty,
                affiliation = string.Empty,
                relic = new Relic { name = string.Empty, type = string.Empty, description = string.Empty },
                publishedAt = 0,
                rarity = (uint) master.Rarity,
                valuation = (uint) master.Rarity,
                flavor = new CharacterFlavor { eponym = master.Name, text = string.Empty },
                resourceID = master.ResourceId
            };
        }

        /// <summary>
        /// Stats grow 5% of the base a level, 10% a limit break and 20% a grade.
        /// </summary>
        public static uint Stat(int baseValue, OwnedUnit unit)
        {
            return (uint) (baseValue * (1.0 + 0.05 * (unit.Level - 1) + 0.1 * unit.BreakLimit + 0.2 * (unit.Grade - 1)));
        }

        public static ListableUnit ListableUnit(Store store, UserState owner, OwnedUnit unit)
        {
            var master = store.Master.Character(unit.CharacterId);
            return new ListableUnit
            {
                id = unit.Id,
                character = new ListableCharacter { id = master.Id, grade = (uint) unit.Grade, @group = Group(master) },
                breakLimit = (uint) unit.BreakLimit,
                level = (uint) unit.Level,
                experience = (uint) unit.Experience,
                favorite = unit.Locked,
                acquisitionAt = (uint) unit.AcquiredAt,
                isOwner = true,
                isCanEvolution = unit.Level >= MaxUnitLevel(unit.BreakLimit) && unit.Grade < MAX_GRADE,
                isNew = unit.IsNew,
                status = new ListableCharacterStatus
                {
                    hp = Stat(master.Hp, unit), attack = Stat(master.Attack, unit),
                    defence = Stat(master.Defence, unit), agility = Stat(master.Agility, unit)
                }
            };
        }

        public static App.Models.Unit Unit(Store store, UserState owner, OwnedUnit unit)
        {
            var master = store.Master.Character(unit.CharacterId);
            var status = new CharacterStatus
            {
                hp = Stat(master.Hp, unit), attack = Stat(master.Attack, unit),
                defence = Stat(master.Defence, unit), agility = Stat(master.Agility, unit),
                guardRate = 0.1f, criticalRate = 0.1f, criticalAttackDamageRate = 1.5f, hate = 100, unitChageTime = 3
            };
            status.equipments.AddRange(owner.Equipments.Where(e => e.EquipperId == unit.Id).Select(e => Equipment(store, e)));
            return new App.Models.Unit
            {
                id = unit.Id,
                character = Character(store.Master, master, unit.Grade),
                breakLimit = (uint) unit.BreakLimit,
                level = (uint) unit.Level,
                experience = (uint) unit.Experience,
                favorite = unit.Locked,
                acquisitionAt = (uint) unit.AcquiredAt,
                isOwner = true,
                status = status
            };
        }

        public static Character Character(MasterData data, CharacterMaster master, int grade)
        {
            var character = new Character
            {
                id = master.Id,
                grade = (uint) grade,
                @group = Group(master),
                statusMaster = StatusMaster(master, grade),
                defaultSkill = master.Skill == 0 ? null : data.Skill(master.Skill)
            };
            character.activeSkills.AddRange((master.ActiveSkills ?? new List<int>()).Select(data.Skill));
            character.evolutionMaterial.AddRange(UnitHandlers.EvolutionMaterials(data, grade));
            return character;
        }

        /// <summary>
        /// The grade's stat range as Stat grows it: level 1, its top level, and its top level with
        /// the limit fully broken (only the top grade breaks limits); the rates are the fixed ones
        /// every unit has (see Unit).
        /// </summary>
        public static CharacterStatusMaster StatusMaster(CharacterMaster master, int grade)
        {
            var low = new OwnedUnit { Grade = grade, Level = 1 };
            var top = new OwnedUnit { Grade = grade, Level = MaxUnitLevel(0) };
            var breaks = grade == MAX_GRADE ? UnitHandlers.MAX_BREAK_LIMIT : 0;
            var broken = new OwnedUnit { Grade = grade, Level = MaxUnitLevel(breaks), BreakLimit = breaks };
            Func<int, StatusIntParameterMaster> range = value => new StatusIntParameterMaster
            {
                min = (int) Stat(value, low), maxTier1 = (int) Stat(value, top), maxTier2 = (int) Stat(value, broken)
            };
            Func<float, StatusRateParameterMaster> rate = value => new StatusRateParameterMaster { min = value, maxTier1 = value, maxTier2 = value };
            return new CharacterStatusMaster
            {
                hp = range(master.Hp), attack = range(master.Attack), defence = range(master.Defence), agility = range(master.Agility),
                hate = new StatusIntParameterMaster { min = 100, maxTier1 = 100, maxTier2 = 100 },
                guardRate = rate(0.1f), criticalRate = rate(0.1f), criticalAttackDamageRate = rate(1.5f),
                additionalAttackRate = rate(0), avoidRate = rate(0), counterAttackRate = rate(0),
                debuffEffectiveRate = rate(0), debuffTolerant = rate(0), unexpectedAttackRate = rate(0)
            };
        }

        public static App.Models.Equipment Equipment(Store store, OwnedEquipment equipment)
        {
            var master = store.Master.Equipment(equipment.MasterId);
            var value = master.Value + master.Value * (equipment.Level - 1) / 10;
            return new App.Models.Equipment
            {
                id = equipment.Id,
                equipperId = equipment.EquipperId,
                isLocked = equipment.Locked,
                isNew = equipment.IsNew,
                master = EquipmentMaster(master),
                main = new Effect { name = master.Main, type = EffectType(master.Main), currentvalue = value, minValue = master.Value, maxValue = master.Value * 3 },
                sub = new Effect { name = string.Empty },
                random = new Effect { name = string.Empty },
                level = new Level
                {
                    currentLevel = equipment.Level,
                    currentLevelExperiencePoint = equipment.Experience,
                    maxLevel = MAX_EQUIPMENT_LEVEL,
                    nextLevelExperiencePoint = EquipmentExperience(equipment.Level)
                },
                acquisitionAt = (uint) equipment.AcquiredAt
            };
        }

        public static int EquipmentExperience(int level)
        {
            return level * 50;
        }

        /// <summary>
        /// The level cap as the client has it (Strength.MaxLevel): 50 at every grade, and 4 more a
        /// limit break.
        /// </summary>
        public static int MaxUnitLevel(int breakLimit)
        {
            return 50 + 4 * breakLimit;
        }

        /// <summary>
        /// The highest level a unit of the grade can reach (Grade.MaxLevel): the top grade's with
        /// the limit fully broken, else the unbroken cap.
        /// </summary>
        public static int MaxLevelOfGrade(int grade)
        {
            return MaxUnitLevel(grade == MAX_GRADE ? UnitHandlers.MAX_BREAK_LIMIT : 0);
        }

        /// <summary>
        /// Experience from a level to the next.
        /// </summary>
        public static int UnitExperience(int level)
        {
            return level * 80;
        }

        /// <summary>
        /// The experience counted from level 1 at which a level is reached; a unit's experience
        /// counts from level 1 too, as the client reads it against the level table.
        /// </summary>
        public static int LevelThreshold(int level)
        {
            return Enumerable.Range(1, level - 1).Sum(UnitExperience);
        }

        /// <summary>
        /// The part of the body an equipment goes on, by its main stat, as the client names it
        /// (EquipmentTypeExtension.ToEquipPart).
        /// </summary>
        public static string Site(string main)
        {
            switch (main)
            {
                case "hp": return "head";
                case "attack": return "arm";
                case "defence": return "body";
                default: return "leg";
            }
        }

        /// <summary>
        /// The stat an equipment's main effect raises, by its main stat (the client adds the value
        /// to the stat of this type).
        /// </summary>
        private static Effect.ParameterType EffectType(string main)
        {
            switch (main)
            {
                case "hp": return Effect.ParameterType.HP;
                case "attack": return Effect.ParameterType.ATTACK;
                case "defence": return Effect.ParameterType.DEF;
                default: return Effect.ParameterType.SPD;
            }
        }

        private static string SubEffectType(string main)
        {
            switch (main)
            {
                case "hp": return "hp";
                case "attack": return "attack";
                case "defence": return "def";
                default: return "spd";
            }
        }

        public static App.Models.EquipmentMaster EquipmentMaster(EquipmentMasterData master)
        {
            return new App.Models.EquipmentMaster
            {
                id = master.Id,
                @group = new EquipmentGroupMaster
                {
                    ID = (uint) master.Id,
                    name = master.Name,
                    rarity = (uint) master.Rarity,
                    // The enhancement tables are keyed by valuation (UnitHandlers.EnhanceEquipment reads the rarity).
                    valuation = (uint) master.Rarity,
                    maxLevel = MAX_EQUIPMENT_LEVEL,
                    site = Site(master.Main),
                    mainEffect = new MainEffectMaster { type = master.Main, minValue = (uint) master.Value, maxValue = (uint) master.Value * 3 },
                    // No sub effect: none of the main stat's kind, worth nothing (the client names the kind as
                    // EquipmentTypeExtension.MakeSubEffectParameterType reads it).
                    subEffect = new SubEffectMaster { name = string.Empty, type = SubEffectType(master.Main) },
                    flavorText = string.Empty,
                    // What selling gives (UnitHandlers.SellEquipments): gold by rarity and level, no items.
                    saleInfo = new EquipmentSale
                    {
                        rarity = master.Rarity,
                        baseGold = UnitHandlers.EQUIPMENT_SELL_GOLD * master.Rarity,
                        increaseGoldPerLevel = UnitHandlers.EQUIPMENT_SELL_GOLD * master.Rarity,
                        saleItem = new EquipmentSaleItem()
                    }
                },
                randomEffect = new Effect { name = string.Empty }
            };
        }

        public static ListableItem Item(ItemMaster master)
        {
            return new ListableItem
            {
                id = (uint) master.Id,
                name = master.Name,
                category = (ListableItem.ItemCategory) master.Category,
                description = master.Name,
                iconId = master.ResourceId,
                endDate = 0,
                resourceID = master.ResourceId,
                rarity = (uint) master.Rarity
            };
        }

        public static ListableHavingItem HavingItem(Store store, int itemId, int count)
        {
            return new ListableHavingItem
            {
                id = (uint) itemId,
                master = Item(store.Master.Item(itemId)),
                count = (uint) count
            };
        }

        public static App.Models.Party Party(Store store, UserState user, int slot)
        {
            int[] members;
            if (!user.Parties.TryGetValue(slot, out members)) members = new int[6];
            Func<int, UnitSlot> unitSlot = index =>
            {
                var unit = user.Units.FirstOrDefault(u => u.Id == members[index]);
                return new UnitSlot { unit = unit == null ? null : Unit(store, user, unit) };
            };
            return new App.Models.Party
            {
                id = user.Id * 100 + slot,
                gameUserId = user.Id,
                slotNumber = slot,
                versusType = slot > UnitHandlers.PARTY_SLOTS ? "PvP" : "quest",
                formation = new Formation
                {
                    partyId = user.Id * 100 + slot,
                    readerUnit = unitSlot(0),
                    mainUnit1 = unitSlot(1),
                    mainUnit2 = unitSlot(2),
                    mainUnit3 = unitSlot(3),
                    mainUnit4 = unitSlot(4),
                    subUnit = unitSlot(5)
                }
            };
        }

        public static PresentContent PresentContent(Store store, string type, int masterId, int count)
        {
            switch (type)
            {
                case "character":
                    var character = store.Master.Character(masterId);
                    return new PresentContent
                    {
                        itemID = masterId, resourceID = character.ResourceId, grade = character.Grade, name = character.Name,
                        count = count, type = App.Models.PresentContent.PresentType.Character, unitType = character.UnitType.ToString()
                    };
                case "equipment":
                    var equipment = store.Master.Equipment(masterId);
                    return new PresentContent
                    {
                        itemID = masterId, resourceID = equipment.ResourceId, grade = equipment.Rarity, name = equipment.Name,
                        count = count, type = App.Models.PresentContent.PresentType.Equipment, equipmentSiteType = Site(equipment.Main)
                    };
                case "summon":
                    var gacha = store.Master.Gachas.FirstOrDefault(g => g.Id == masterId);
                    if (gacha == null) throw ApiError.NotFound("no gacha " + masterId);
                    return new PresentContent
                    {
                        itemID = masterId, resourceID = gacha.Banner, grade = 1, name = "Summon ticket", count = count,
                        type = App.Models.PresentContent.PresentType.Item
                    };
                case "selectable":
                    return new PresentContent
                    {
                        itemID = masterId, resourceID = "selectable_ticket_" + masterId, grade = masterId, name = "Selectable ticket",
                        count = count, type = App.Models.PresentContent.PresentType.SelectableTicket
                    };
                default:
                    var item = store.Master.Item(masterId);
                    return new PresentContent
                    {
                        itemID = masterId, resourceID = item.ResourceId, grade = item.Rarity, name = item.Name,
                        count = count, type = App.Models.PresentContent.PresentType.Item
                    };
            }
        }

        public static App.Models.Present Present(Store store, PresentEntry present)
        {
            return new App.Models.Present
            {
                id = present.Id,
                presentDetailText = present.Text,
                receivableExpireDatetime = (uint) (present.CreatedAt + 30 * 24 * 3600),
                content = PresentContent(store, present.Type, present.MasterId, present.Count)
            };
        }

        public static CurrencyWallet Wallet(UserState user)
        {
            // Paid currency is never issued here, so the list of paid issues stays empty.
            return new CurrencyWallet
            {
                freeCurrency = new FreeCurrency
                {
                    freeCurrencyMaster = new FreeCurrencyMaster { name = "gem", description = "free gems" },
                    amount = (uint) user.FreeGem
                }
            };
        }

        public static Error Error(uint code, string message)
        {
            return new Error { code = code, message = message, id = code.ToString() };
        }
    }
}
