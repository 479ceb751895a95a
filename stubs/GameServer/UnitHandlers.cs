// Stand-in for the game's server: units, equipment, items, parties, support users and the library
// (CharacterHttp, HavingEquipmentHttp, EquipmentEnhanceHttp, HavingItemRepository, PartyHttp, SupportUserHttp,
// CharacterLibraryContentHttp, EquipmentLibraryContentHttp, the characters' master tables).
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;

namespace GameServer
{
    public static class UnitHandlers
    {
        // The client's Character.NUM_OF_MAX_BREAK_LIMIT_FOR_BREAK_LIMIT.
        public const int MAX_BREAK_LIMIT = 5;
        private const int BREAK_LIMIT_GOLD_PER_GRADE = 500;
        private const int MATERIAL_EXPERIENCE = 100;
        private const int ENHANCE_GOLD_PER_GRADE = 100;
        private const int EVOLUTION_GOLD_PER_GRADE = 1000;
        private const int EVOLUTION_STONE = 3;
        private const int SELL_GOLD_PER_RARITY = 100;
        private const int EQUIPMENT_MATERIAL_EXPERIENCE = 40;
        private const int EQUIPMENT_ENHANCE_GOLD = 200;
        public const int EQUIPMENT_SELL_GOLD = 150;
        private const double GREAT_SUCCESS_RATE = 0.1;
        // The quest parties' slots; the arena parties' follow them, as many.
        public const int PARTY_SLOTS = 5;
        private const int ALL_PARTY_SLOTS = 2 * PARTY_SLOTS;
        private const int SUPPORT_GOLD = 100;

        public static void Add(Router router)
        {
            router.Get("/users/myself/units", c => c.User.Units.Select(u => (object) Models.ListableUnit(c.Store, c.User, u)));
            router.Post("/users/myself/units/see", c =>
            {
                var ids = c.Require<CharacterSeeParameter>().characterIdList;
                foreach (var unit in c.User.Units.Where(u => ids.Contains(u.Id))) unit.IsNew = false;
                return null;
            });
            router.Get("/users/{}/units", c =>
            {
                var owner = c.Store.RequireUser(c.IntArg(0));
                return owner.Units.Select(u =>
                {
                    var listable = Models.ListableUnit(c.Store, owner, u);
                    listable.isOwner = owner == c.User;
                    return (object) listable;
                });
            });
            router.Get("/units/characters", c =>
            {
                var ids = c.Require<CharacterGetParameter>().characterIdList;
                return ids.Select(id =>
                {
                    var master = c.Store.Master.Character(id);
                    return (object) new ListableCharacter { id = master.Id, grade = (uint) master.Grade, @group = Models.Group(master) };
                });
            });
            router.Post("/units/{}/lock", c =>
            {
                var unit = c.Store.Unit(c.User, c.IntArg(0));
                unit.Locked = c.Require<UpdateLockCharacterParameter>().@lock;
                return UserHandlers.One(Models.ListableUnit(c.Store, c.User, unit));
            });
            router.Post("/units/{}/enhancement", Enhance);
            router.Post("/units/{}/evolution", Evolve);
            router.Post("/units/{}/break_limit", BreakLimit);
            router.Post("/units/{}/attach", c => AttachDetach(c, true));
            router.Post("/units/{}/detach", c => AttachDetach(c, false));
            router.Get("/units/history/characters/group/{}", c => c.User.Acquired.Keys
                .Select(id => c.Store.Master.Character(id)).Where(m => m.GroupId == c.IntArg(0))
                .Select(m => (object) new ListableCharacter { id = m.Id, grade = (uint) m.Grade, @group = Models.Group(m) }));

            router.Post("/characters/sell", SellUnits);
            router.Get("/characters/master/break_limit/materials", c => UserHandlers.One(BreakLimitTable(c.Store.Master)));
            router.Get("/characters/master/enhancement/gold_table", c => Grades().Select(g => (object) new EnhancementGoldTable
            {
                grade = (uint) g, consumeGold = (uint) (ENHANCE_GOLD_PER_GRADE * g)
            }));
            // A row for each grade, valuation and level a unit can have, as the client looks its profit up.
            router.Get("/characters/master/sell_table", c => Grades().SelectMany(g => c.Store.Master.Characters.Select(m => m.Rarity).Distinct()
                .SelectMany(v => Enumerable.Range(1, Models.MaxLevelOfGrade(g)).Select(l => (object) SellProfit(g, v, l)))));
            router.Get("/characters/master/experience_table", c => Grades().SelectMany(g => new[]
            {
                (object) new EnhancementExperience { grade = (uint) g, materialType = CharacterGroupMaster.MaterialType.CHARACTER, experience = (uint) MaterialExperience(g, CharacterGroupMaster.MaterialType.CHARACTER) },
                new EnhancementExperience { grade = (uint) g, materialType = CharacterGroupMaster.MaterialType.MATERIAL, experience = (uint) MaterialExperience(g, CharacterGroupMaster.MaterialType.MATERIAL) }
            }));
            router.Get("/characters/master/level_tables/{}", c => LevelTable(c.IntArg(0)));
            router.Get("/characters/master/evolution/gold_table", c => Grades().Where(g => g < Models.MAX_GRADE).Select(g => (object) new EvolutionGold
            {
                fromGrade = (uint) g, consumeGold = (uint) (EVOLUTION_GOLD_PER_GRADE * g)
            }));
            router.Get("/characters/master/{}/evolution_prediction", c =>
            {
                var unit = c.Store.Unit(c.User, c.IntArg(0));
                var predicted = new OwnedUnit { Id = unit.Id, CharacterId = unit.CharacterId, Grade = Math.Min(Models.MAX_GRADE, unit.Grade + 1), BreakLimit = unit.BreakLimit, AcquiredAt = unit.AcquiredAt };
                return UserHandlers.One(Models.Unit(c.Store, c.User, predicted));
            });
            // Unit ids are unique over all users, so another user's unit (a supporter, a profile's
            // partner) can be shown too.
            router.Get("/characters/{}", c =>
            {
                var owner = c.Store.Users.FirstOrDefault(u => u.Units.Any(x => x.Id == c.IntArg(0)));
                if (owner == null) throw ApiError.NotFound("no unit " + c.Arg(0));
                var unit = Models.Unit(c.Store, owner, c.Store.Unit(owner, c.IntArg(0)));
                unit.isOwner = owner == c.User;
                return UserHandlers.One(unit);
            });

            router.Get("/equipments", c => c.User.Equipments.Select(e => (object) Models.Equipment(c.Store, e)));
            router.Post("/equipments/see", c =>
            {
                var ids = c.Require<EquipmentSeeParameter>().equipmentIdList;
                foreach (var equipment in c.User.Equipments.Where(e => ids.Contains(e.Id))) equipment.IsNew = false;
                return null;
            });
            router.Post("/equipments/sell", SellEquipments);
            router.Get("/equipments/master/level_tables/{}", c => Enumerable.Range(1, Models.MAX_EQUIPMENT_LEVEL).Select(l => (object) new EquipmentLevelThreshold
            {
                level = (uint) l, experience = (uint) Enumerable.Range(1, l - 1).Sum(Models.EquipmentExperience)
            }));
            router.Get("/equipments/master/experience_table", c => Enumerable.Range(1, 5).SelectMany(v => new[]
            {
                (object) new EquipmentMaterialEnhancementExperience { valuation = (uint) v, isMaterial = false, experience = (uint) (EQUIPMENT_MATERIAL_EXPERIENCE * v) },
                new EquipmentMaterialEnhancementExperience { valuation = (uint) v, isMaterial = true, experience = (uint) (EQUIPMENT_MATERIAL_EXPERIENCE * v * 2) }
            }));
            router.Get("/equipments/master/enhancement/gold_table", c => Enumerable.Range(1, 5).Select(v => (object) new EquipmentMaterialEnhancementGoldTable
            {
                valuation = (uint) v, consumeGold = (uint) (EQUIPMENT_ENHANCE_GOLD * v)
            }));
            router.Post("/equipments/{}", c =>
            {
                var equipment = c.Store.Equipment(c.User, c.IntArg(0));
                equipment.Locked = c.Require<EquipLockParameter>().isLocked;
                return UserHandlers.One(Models.Equipment(c.Store, equipment));
            });
            router.Post("/equipments/{}/enhancement", EnhanceEquipment);

            router.Get("/items", c =>
            {
                string category;
                c.Query.TryGetValue("category", out category);
                return c.User.Items.Where(i => InCategory(c.Store.Master.Item(i.Key), category))
                    .Select(i => (object) Models.HavingItem(c.Store, i.Key, i.Value));
            });

            router.Get("/parties", c => Enumerable.Range(1, ALL_PARTY_SLOTS).Select(s => (object) Models.Party(c.Store, c.User, s)));
            router.Post("/parties/initialize", c =>
            {
                // Empty slots take the strongest units in order of attack.
                var best = c.User.Units.OrderByDescending(u => Models.Stat(c.Store.Master.Character(u.CharacterId).Attack, u)).Take(5).Select(u => u.Id).ToList();
                for (var slot = 1; slot <= ALL_PARTY_SLOTS; slot++)
                {
                    if (c.User.Parties.ContainsKey(slot) && c.User.Parties[slot].Any(id => id != 0)) continue;
                    var members = new int[6];
                    for (var i = 0; i < best.Count; i++) members[i] = best[i];
                    c.User.Parties[slot] = members;
                }
                return Enumerable.Range(1, ALL_PARTY_SLOTS).Select(s => (object) Models.Party(c.Store, c.User, s));
            });
            router.Get("/parties/{}/having", c =>
            {
                var owner = c.Store.RequireUser(c.IntArg(0));
                return Enumerable.Range(1, ALL_PARTY_SLOTS).Select(s => (object) Models.Party(c.Store, owner, s));
            });
            router.Post("/parties/{}", UpdateParty);

            router.Post("/support_users/myself", c =>
            {
                c.User.SupportEntry = true;
                return null;
            });
            // What lending the partner earned since the last call: gold for each won battle it joined.
            router.Post("/support_users/myself/flush", c =>
            {
                if (c.User.SupportUses == 0) return null;
                var result = new SupportUsageResult { count = c.User.SupportUses };
                var gold = SUPPORT_GOLD * c.User.SupportUses;
                c.User.Gold += gold;
                c.User.SupportUses = 0;
                result.rewards.Add(new Reward { type = "gold", attributes = "{\"value\": " + gold + "}" });
                return UserHandlers.One(result);
            });
            router.Get("/support_users/{}", Supporters);
            router.Get("/support_npc/{}", c => UserHandlers.One(Models.Unit(c.Store, c.User, new OwnedUnit
            {
                Id = -c.IntArg(0), CharacterId = c.IntArg(0), Grade = c.Store.Master.Character(c.IntArg(0)).Grade, Level = 10
            })));

            // A group's page lists each of its characters the user ever had, with when it came first.
            router.Get("/libraries/characters", c => c.User.Acquired.Keys.Select(id => c.Store.Master.Character(id)).GroupBy(m => m.GroupId)
                .Select(g =>
                {
                    var content = new CharacterLibraryContent { groupID = (uint) g.Key };
                    content.characterAcquisitions.AddRange(g.OrderBy(m => m.Grade).Select(m => new CharacterAcquisition
                    {
                        character = Models.Character(c.Store.Master, m, m.Grade), acquiredAt = (uint) c.User.Acquired[m.Id]
                    }));
                    return (object) content;
                }));
            // Every equipment of the master, with when the user first had it (0: never, which the library greys out).
            router.Get("/libraries/equipments", c => c.Store.Master.Equipments.Select(m => (object) new EquipmentLibraryContent
            {
                equipmentGroup = Models.EquipmentMaster(m).@group,
                acquiredAt = (uint) c.User.Equipments.Where(e => e.MasterId == m.Id).Select(e => e.AcquiredAt).DefaultIfEmpty(0).Min()
            }));
            router.Post("/libraries/see/{}", c =>
            {
                if (!c.User.Acquired.Keys.Any(id => c.Store.Master.Character(id).GroupId == c.IntArg(0))) throw ApiError.NotFound("no library group " + c.Arg(0));
                c.User.LibrarySeen.Add(c.IntArg(0));
                return null;
            });
        }

        private static IEnumerable<int> Grades()
        {
            return Enumerable.Range(1, Models.MAX_GRADE);
        }

        private static IEnumerable<object> LevelTable(int grade)
        {
            return Enumerable.Range(1, Models.MaxLevelOfGrade(grade)).Select(level => (object) new LevelThreshold
            {
                level = (uint) level, experience = (uint) Models.LevelThreshold(level)
            });
        }

        /// <summary>
        /// What a material unit of the grade gives, before the same-element bonus.
        /// </summary>
        private static int MaterialExperience(int grade, CharacterGroupMaster.MaterialType type)
        {
            return type == CharacterGroupMaster.MaterialType.MATERIAL ? MATERIAL_EXPERIENCE * grade * 2 : MATERIAL_EXPERIENCE * grade;
        }

        /// <summary>
        /// Evolving from a grade below the top takes evolution stones, as many as the grade.
        /// </summary>
        public static List<EvolutionMaterial> EvolutionMaterials(MasterData data, int grade)
        {
            var materials = new List<EvolutionMaterial>();
            if (grade >= Models.MAX_GRADE) return materials;
            var stone = data.Item(EVOLUTION_STONE);
            materials.Add(new EvolutionMaterial
            {
                item_master_id = (uint) stone.Id, name = stone.Name, description = stone.Name, icon_id = stone.ResourceId, amount = (uint) grade
            });
            return materials;
        }

        /// <summary>
        /// Evolution stones a limit break takes besides the material unit: one for each grade the
        /// material lacks of the top.
        /// </summary>
        private static int BreakLimitStones(int materialGrade)
        {
            return Models.MAX_GRADE - materialGrade;
        }

        /// <summary>
        /// A limit break's cost goes by the material unit's grade alone: gold and stones. The
        /// client looks its row up by element, the material's grade and the base's valuation, so
        /// every element and valuation has its row.
        /// </summary>
        private static BreakLimitMaterials BreakLimitTable(MasterData data)
        {
            var table = new BreakLimitMaterials();
            table.golds.AddRange(Grades().Select(g => new BreakLimitGold { grade = (uint) g, consumeAmount = (uint) (BREAK_LIMIT_GOLD_PER_GRADE * g) }));
            var stone = data.Item(EVOLUTION_STONE);
            var elements = Enum.GetValues(typeof(CharacterGroupMaster.Element)).Cast<CharacterGroupMaster.Element>().Where(e => e != CharacterGroupMaster.Element.NONE);
            foreach (var element in elements)
            {
                foreach (var valuation in data.Characters.Select(m => m.Rarity).Distinct())
                {
                    foreach (var grade in Grades())
                    {
                        var row = new BreakLimitItems { mana = element.ToString().ToLowerInvariant(), grade = (uint) grade, valuation = (uint) valuation };
                        if (BreakLimitStones(grade) > 0)
                        {
                            row.items.Add(new BreakLimitItem { itemID = (uint) stone.Id, resourceID = stone.ResourceId, consumeCount = (uint) BreakLimitStones(grade) });
                        }
                        table.items.Add(row);
                    }
                }
            }
            return table;
        }

        private static SellProfit SellProfit(int grade, int valuation, int level)
        {
            var profit = new SellProfit { grade = (uint) grade, valuation = (uint) valuation, level = (uint) level };
            profit.items.Add(GoldProfit(SellGold(valuation, level)));
            return profit;
        }

        /// <summary>
        /// A sold unit brings gold by its rarity and level.
        /// </summary>
        private static int SellGold(int rarity, int level)
        {
            return SELL_GOLD_PER_RARITY * rarity * level;
        }

        private static SellProfitItem GoldProfit(int gold)
        {
            return new SellProfitItem { type = "gold", attributes = "{\"count\": " + gold + "}" };
        }

        /// <summary>
        /// A unit in a party, locked, or the partner can't be used up.
        /// </summary>
        private static OwnedUnit Material(ApiContext c, int unitId, int baseId)
        {
            var unit = c.Store.Unit(c.User, unitId);
            if (unit.Id == baseId || unit.Locked || unit.Id == c.User.PartnerUnitId || c.User.Parties.Values.Any(p => p.Contains(unit.Id)))
            {
                throw ApiError.PreconditionFailed("unit " + unitId + " can't be used");
            }
            return unit;
        }

        /// <summary>
        /// Experience counts from level 1 and stops at the cap's threshold.
        /// </summary>
        public static void AddExperience(OwnedUnit unit, int experience)
        {
            var cap = Models.MaxUnitLevel(unit.BreakLimit);
            unit.Experience = Math.Min(unit.Experience + experience, Models.LevelThreshold(cap));
            while (unit.Level < cap && unit.Experience >= Models.LevelThreshold(unit.Level + 1))
            {
                unit.Level++;
            }
        }

        private static IEnumerable<object> Enhance(ApiContext c)
        {
            var unit = c.Store.Unit(c.User, c.IntArg(0));
            var ids = c.Require<EnhancementUnitParameter>().materialUserUnitIds.Distinct().ToList();
            if (ids.Count == 0) throw ApiError.NotAcceptable("no materials");
            if (unit.Level >= Models.MaxUnitLevel(unit.BreakLimit)) throw ApiError.PreconditionFailed("level is at its cap");
            var materials = ids.Select(id => Material(c, id, unit.Id)).ToList();
            var baseElement = QuestHandlers.ElementOf(c.Store.Master.Character(unit.CharacterId).Element);
            var experience = materials.Sum(m =>
            {
                var element = QuestHandlers.ElementOf(c.Store.Master.Character(m.CharacterId).Element);
                var gained = MaterialExperience(m.Grade, Models.Group(c.Store.Master.Character(m.CharacterId)).materialType);
                // The same element, or none, counts half again (AcquisitionExperienceTable).
                return element == baseElement || element == CharacterGroupMaster.Element.NORMAL ? gained * 3 / 2 : gained;
            });
            c.Store.SpendGold(c.User, ENHANCE_GOLD_PER_GRADE * unit.Grade * materials.Count);
            var great = c.Store.Random.NextDouble() < GREAT_SUCCESS_RATE;
            if (great) experience *= 2;
            foreach (var material in materials) c.User.Units.Remove(material);
            AddExperience(unit, experience);
            c.User.Count("enhance");
            return UserHandlers.One(new EnhancementUnitResult
            {
                unit = Models.Unit(c.Store, c.User, unit),
                result = great ? "great_success" : "success",
                exp = experience.ToString(),
                subCurrency = "0"
            });
        }

        private static bool Holds(UserState user, int itemId, int count)
        {
            int held;
            user.Items.TryGetValue(itemId, out held);
            return held >= count;
        }

        /// <summary>
        /// A unit below the top grade and at its level cap goes up a grade, back to level 1, for gold
        /// by grade and its grade's evolution materials.
        /// </summary>
        private static IEnumerable<object> Evolve(ApiContext c)
        {
            var unit = c.Store.Unit(c.User, c.IntArg(0));
            if (unit.Grade >= Models.MAX_GRADE || unit.Level < Models.MaxUnitLevel(unit.BreakLimit))
            {
                throw ApiError.PreconditionFailed("unit can't evolve yet");
            }
            var materials = EvolutionMaterials(c.Store.Master, unit.Grade);
            if (materials.Any(m => !Holds(c.User, (int) m.item_master_id, (int) m.amount))) throw ApiError.PreconditionFailed("not enough evolution materials");
            c.Store.SpendGold(c.User, EVOLUTION_GOLD_PER_GRADE * unit.Grade);
            foreach (var material in materials) c.Store.UseItem(c.User, (int) material.item_master_id, (int) material.amount);
            unit.Grade++;
            unit.Level = 1;
            unit.Experience = 0;
            return UserHandlers.One(new EvolutionUnitResult { unit = Models.Unit(c.Store, c.User, unit) });
        }

        /// <summary>
        /// Only a top-grade unit breaks its limit, five times at most, each raising its level cap; a
        /// break uses up another unit of its group, with gold and stones by that unit's grade.
        /// </summary>
        private static IEnumerable<object> BreakLimit(ApiContext c)
        {
            var unit = c.Store.Unit(c.User, c.IntArg(0));
            if (unit.Grade != Models.MAX_GRADE) throw ApiError.PreconditionFailed("only the top grade breaks its limit");
            if (unit.BreakLimit >= MAX_BREAK_LIMIT) throw ApiError.PreconditionFailed("limit fully broken");
            var material = Material(c, c.Require<BreakLimitCharacterParameter>().materialHavingChatacterID, unit.Id);
            if (c.Store.Master.Character(material.CharacterId).GroupId != c.Store.Master.Character(unit.CharacterId).GroupId)
            {
                throw ApiError.PreconditionFailed("not the same group");
            }
            var stones = BreakLimitStones(material.Grade);
            if (!Holds(c.User, EVOLUTION_STONE, stones)) throw ApiError.PreconditionFailed("not enough evolution stones");
            c.Store.SpendGold(c.User, BREAK_LIMIT_GOLD_PER_GRADE * material.Grade);
            if (stones > 0) c.Store.UseItem(c.User, EVOLUTION_STONE, stones);
            c.User.Units.Remove(material);
            unit.BreakLimit++;
            return UserHandlers.One(new BreakLimitCharacterResult { character = Models.Unit(c.Store, c.User, unit) });
        }

        private static IEnumerable<object> AttachDetach(ApiContext c, bool attach)
        {
            var unit = c.Store.Unit(c.User, c.IntArg(0));
            var equipment = c.Store.Equipment(c.User, c.Require<EquipmentAttachDetachParameter>().equipmentId);
            if (attach)
            {
                // One piece a site: whatever the unit wears there comes off.
                var site = c.Store.Master.Equipment(equipment.MasterId).Main;
                foreach (var worn in c.User.Equipments.Where(e => e.EquipperId == unit.Id && c.Store.Master.Equipment(e.MasterId).Main == site))
                {
                    worn.EquipperId = 0;
                }
                equipment.EquipperId = unit.Id;
            }
            else
            {
                if (equipment.EquipperId != unit.Id) throw ApiError.PreconditionFailed("not worn by this unit");
                equipment.EquipperId = 0;
            }
            return UserHandlers.One(Models.Unit(c.Store, c.User, unit));
        }

        private static IEnumerable<object> SellUnits(ApiContext c)
        {
            var ids = c.Require<SellCharacterParameter>().havingCharacterIds.Distinct().ToList();
            var units = ids.Select(id => Material(c, id, 0)).ToList();
            var gold = units.Sum(u => SellGold(c.Store.Master.Character(u.CharacterId).Rarity, u.Level));
            foreach (var unit in units)
            {
                c.User.Units.Remove(unit);
                foreach (var equipment in c.User.Equipments.Where(e => e.EquipperId == unit.Id)) equipment.EquipperId = 0;
            }
            c.User.Gold += gold;
            var result = new SellCharacterResult();
            result.profits.Add(GoldProfit(gold));
            return UserHandlers.One(result);
        }

        private static OwnedEquipment EquipmentMaterial(ApiContext c, int id, int baseId)
        {
            var equipment = c.Store.Equipment(c.User, id);
            if (equipment.Id == baseId || equipment.Locked || equipment.EquipperId != 0)
            {
                throw ApiError.PreconditionFailed("equipment " + id + " can't be used");
            }
            return equipment;
        }

        private static IEnumerable<object> EnhanceEquipment(ApiContext c)
        {
            var equipment = c.Store.Equipment(c.User, c.IntArg(0));
            var ids = c.Require<EquipmentEnhanceParameter>().materialEquipmentIdList.Distinct().ToList();
            if (ids.Count == 0) throw ApiError.NotAcceptable("no materials");
            if (equipment.Level >= Models.MAX_EQUIPMENT_LEVEL) throw ApiError.PreconditionFailed("level is at its cap");
            var materials = ids.Select(id => EquipmentMaterial(c, id, equipment.Id)).ToList();
            var valuation = c.Store.Master.Equipment(equipment.MasterId).Rarity;
            c.Store.SpendGold(c.User, EQUIPMENT_ENHANCE_GOLD * valuation * materials.Count);
            var experience = materials.Sum(m => EQUIPMENT_MATERIAL_EXPERIENCE * c.Store.Master.Equipment(m.MasterId).Rarity * m.Level);
            var great = c.Store.Random.NextDouble() < GREAT_SUCCESS_RATE;
            if (great) experience *= 2;
            foreach (var material in materials) c.User.Equipments.Remove(material);
            equipment.Experience += experience;
            while (equipment.Level < Models.MAX_EQUIPMENT_LEVEL && equipment.Experience >= Models.EquipmentExperience(equipment.Level))
            {
                equipment.Experience -= Models.EquipmentExperience(equipment.Level);
                equipment.Level++;
            }
            return UserHandlers.One(new EnhancementEquipmentResult
            {
                equipment = Models.Equipment(c.Store, equipment), result = great ? "great_success" : "success"
            });
        }

        private static IEnumerable<object> SellEquipments(ApiContext c)
        {
            var ids = c.Require<EquipmentSellParameter>().equipmentIdList.Distinct().ToList();
            var sold = ids.Select(id => EquipmentMaterial(c, id, 0)).ToList();
            var gold = sold.Sum(e => EQUIPMENT_SELL_GOLD * c.Store.Master.Equipment(e.MasterId).Rarity * e.Level);
            foreach (var equipment in sold) c.User.Equipments.Remove(equipment);
            c.User.Gold += gold;
            return UserHandlers.One(new SellEquipmentResult { salesGold = gold, totalGold = c.User.Gold });
        }

        private static bool InCategory(ItemMaster item, string category)
        {
            switch (category)
            {
                case null:
                case "":
                case "having":
                    return true;
                case "evolution_material":
                    return item.Category == (int) ListableItem.ItemCategory.EVOLUTION_MATERIAL;
                case "point_currency":
                    return item.Category == (int) ListableItem.ItemCategory.CURRENCY;
                default:
                    int number;
                    return int.TryParse(category, out number) && item.Category == number;
            }
        }

        /// <summary>
        /// Slot members in order: leader, four main units, sub unit; 0 leaves a place empty, a unit
        /// stands once at most, and the leader is needed.
        /// </summary>
        private static IEnumerable<object> UpdateParty(ApiContext c)
        {
            var slot = c.IntArg(0);
            if (slot < 1 || slot > ALL_PARTY_SLOTS) throw ApiError.NotFound("no party slot " + slot);
            var body = c.Require<PartyUpdateParameter>();
            var members = new[]
            {
                body.readerUnitUserUnitId, body.mainUnit1UserUnitId, body.mainUnit2UserUnitId,
                body.mainUnit3UserUnitId, body.mainUnit4UserUnitId, body.subUnitUserUnitId
            };
            if (members[0] == 0) throw ApiError.NotAcceptable("a party needs a leader");
            var placed = members.Where(id => id != 0).ToList();
            if (placed.Distinct().Count() != placed.Count) throw ApiError.NotAcceptable("a unit stands twice");
            foreach (var id in placed) c.Store.Unit(c.User, id);
            c.User.Parties[slot] = members;
            return UserHandlers.One(Models.Party(c.Store, c.User, slot));
        }

        /// <summary>
        /// Other users' partners, friends first, closest in rank after.
        /// </summary>
        private static IEnumerable<object> Supporters(ApiContext c)
        {
            return c.Store.Users.Where(u => u != c.User && u.SupportEntry && u.PartnerUnitId != 0)
                .OrderByDescending(u => c.User.Friends.Contains(u.Id)).ThenBy(u => Math.Abs(u.Rank - c.User.Rank)).Take(10)
                .Select(u => (object) new ListableSupportUserCandidate
                {
                    gameUser = Models.GameUser(c.Store, u),
                    unit = Models.Unit(c.Store, u, c.Store.Unit(u, u.PartnerUnitId)),
                    isFriend = c.User.Friends.Contains(u.Id)
                });
        }
    }
}
