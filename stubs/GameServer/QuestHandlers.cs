// Stand-in for the game's server: worlds, chapters and quests, quest battles and their results, episodes, and the
// arena (WorldRepository, ChapterRepository, QuestRepository, BattleRepository, QuestEpisodeHttp, EpisodeRepository,
// ArenaHttp).
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;

namespace GameServer
{
    public static class QuestHandlers
    {
        private const uint AP_IS_NOT_ENOUGH = 13001;

        private const int CONTINUE_GEMS = 50;
        private const int ENEMY_GOLD_PER_LEVEL = 10;
        private const double ENEMY_DROP_RATE = 0.3;
        private const int ARENA_WIN_POINTS = 20;
        private const int ARENA_LOSE_POINTS = 10;
        private const int ARENA_BP_COST = 1;
        private const int ARENA_WIN_GOLD = 500;
        private const int ARENA_WIN_COINS = 5;
        // The world of the main quests (QuestMainTransition's MAIN_QUEST_WORLD_ID).
        private const int MAIN_WORLD_ID = 1;
        // How long a key keeps a quest group open (as long as the client counts down).
        private const int QUEST_GROUP_OPEN_SECONDS = 30 * 60;

        public static void Add(Router router)
        {
            router.Get("/worlds", c => c.Store.Master.Worlds.Select(w => (object) new ListableWorld { id = w.Id }));
            router.Get("/worlds/{}/chapters", c =>
            {
                var world = c.Store.Master.Worlds.FirstOrDefault(w => w.Id == c.IntArg(0));
                if (world == null) throw ApiError.NotFound("no world " + c.Arg(0));
                // Only the open chapters are listed: the client counts them (a new chapter, the arena's opening).
                return world.Chapters.Where(ch => IsChapterOpen(c, ch)).Select(ch => (object) ListableChapter(c, ch));
            });
            router.Get("/chapters/{}", c => UserHandlers.One(Chapter(c, FindChapter(c, c.IntArg(0)))));
            router.Get("/chapters/{}/{}", c => UserHandlers.One(Chapter(c, FindChapter(c, c.IntArg(0)))));

            router.Post("/battles", BeginBattle);
            router.Post("/battles/{}", EndBattle);
            router.Post("/battles/{}/continue", c =>
            {
                var battle = Battle(c, c.IntArg(0), false);
                c.Store.SpendGem(c.User, CONTINUE_GEMS);
                battle.Continues++;
                return UserHandlers.One(new ContinueResult { continueCount = (uint) battle.Continues });
            });
            router.Post("/battles/{}/consume", c =>
            {
                Consume(c, Battle(c, c.IntArg(0), false));
                return null;
            });
            // The admin's drop tables (JSON, Basic auth), as the battles above roll them.
            router.Add("GET", "/admin/drop/all", c => AdminDrop(c, DropGroups(c.Store)), false);
            router.Add("GET", "/admin/drop/battle/{}", c => AdminDrop(c,
                c.Store.Master.Chapters.SelectMany(ch => ch.Quests).Where(q => q.Id == c.IntArg(0) && q.Waves != null).Select(q => DropBattle(c.Store, q))), false);
            router.Put("/quest_episodes/myself/{}/progress", EpisodeProgress);
            router.Post("/quest_groups/{}/open", OpenQuestGroup);

            // The main story's chapters (the main quests' world) with the episodes read; a chapter's
            // scenarios are named as the main quest page names them ("Cpt0001").
            router.Get("/episode/main/list", c => c.Store.Master.Worlds.Where(w => w.Id == MAIN_WORLD_ID).SelectMany(w => w.Chapters).Where(ch => IsChapterOpen(c, ch)).Select(ch =>
            {
                var scenario = new MainScenario { chapterId = ch.Id, chapterIndex = ch.Number, chapterTitle = ch.Name, resourceID = string.Format("Cpt{0:D4}", ch.Id) };
                scenario.episodes.AddRange(ch.Quests.Where(q => q.Episode != 0 && c.User.ClearedQuests.Contains(q.Id)).Select(q => new MainEpisode
                {
                    id = q.Id, index = q.Episode, title = q.Name, sectionTitle = ch.Name
                }));
                return (object) scenario;
            }));
            router.Get("/episode/character/list", c => c.User.Units.Select(u => u.CharacterId).Distinct().Select(id =>
            {
                var master = c.Store.Master.Character(id);
                var scenario = new CharacterScenario { character = new ListableCharacter { id = master.Id, grade = (uint) master.Grade, @group = Models.Group(master) } };
                scenario.normalEpisodes.AddRange(Enumerable.Range(1, c.Store.Master.CharacterEpisodes.Gems.Count).Select(kind => CharacterEpisode(c, master, kind)));
                return (object) scenario;
            }));
            // The events' chapters whose episodes the user has read, with those episodes.
            router.Get("/episode/event/list", c => c.Store.Master.Events.Where(e => e.Chapter.Quests.Any(q => q.Episode != 0 && c.User.ClearedQuests.Contains(q.Id))).Select(e =>
            {
                var scenario = new EventScenario { chapterId = e.Chapter.Id, chapterIndex = e.Chapter.Number, chapterTitle = e.Chapter.Name, resourceID = e.ResourceId };
                scenario.episodes.AddRange(e.Chapter.Quests.Where(q => q.Episode != 0 && c.User.ClearedQuests.Contains(q.Id)).Select(q => new EventEpisode
                {
                    id = q.Id, index = q.Episode, title = q.Name, sectionTitle = e.Chapter.Name, eventTypeId = EventHandlers.LIMITED_QUEST_EVENT_TYPE, eventId = e.Id
                }));
                return (object) scenario;
            }));
            router.Post("/episode/character/{}/read", ReadCharacterEpisode);

            router.Get("/arena", c =>
            {
                // A season runs a UTC week, from Monday.
                var now = Store.Now;
                var weekStart = (now / 86400 - ((now / 86400 + 3) % 7)) * 86400;
                return UserHandlers.One(new App.Models.Arena
                {
                    isInSession = true, arenaEndRemainSeconds = (uint) (weekStart + 7 * 86400 - now),
                    prevArenaEndTime = (uint) weekStart, nextArenaStartTime = (uint) (weekStart + 7 * 86400)
                });
            });
            router.Get("/arena_status", c => UserHandlers.One(ArenaStatus(c.Store, c.User)));
            router.Get("/arena_ranking", c =>
            {
                var list = new ArenaRankingList();
                list.globalRanking.AddRange(Ranked(c, c.Store.Users));
                list.friend.AddRange(Ranked(c, c.Store.Users.Where(u => u == c.User || c.User.Friends.Contains(u.Id))));
                if (c.User.GuildId != 0) list.guild.AddRange(Ranked(c, c.Store.Users.Where(u => u.GuildId == c.User.GuildId)));
                return UserHandlers.One(list);
            });
            router.Get("/arena_reward", c => ArenaRewards(c.Store, c.User).Select(r => (object) r));
            router.Get("/arena/master/reward", c =>
            {
                var rewards = new ArenaMasterReward();
                rewards.rankingBonusTable.AddRange((c.Store.Master.ArenaRankingBonus ?? new List<float>())
                    .Select((rate, i) => new ArenaRankingBonus { rankingBonusID = (uint) (i + 1), bonusRate = rate }));
                rewards.classTable.AddRange(ArenaClasses(c.Store).Select(a => new ArenaClass
                {
                    classID = (uint) a.Id, className = a.Name,
                    reward = new ArenaClass.Reward { virtualCurrencyAmount = (uint) a.Gems, subCurrencyAmount = (uint) a.SubCurrency }
                }));
                return UserHandlers.One(rewards);
            });
            router.Post("/arena_reward/{}/receive", c =>
            {
                var reward = ArenaRewards(c.Store, c.User).FirstOrDefault(r => r.rewardID == c.IntArg(0));
                if (reward == null) throw ApiError.NotFound("no arena reward " + c.Arg(0));
                c.User.ArenaClassRewards.Add((int) reward.classID);
                c.User.FreeGem += (int) reward.content.virtualCurrencyAmount;
                c.User.SubCurrency += (int) reward.content.subCurrencyAmount;
                return UserHandlers.One(reward);
            });
            router.Get("/matches", c => c.User.Battles.Values.Where(b => b.IsMatch && !b.Ended).Select(b => (object) new ListableMatch { matchID = (uint) b.Id }));
            router.Post("/matches", BeginMatch);
            router.Post("/matches/{}", EndMatch);
            router.Post("/matches/{}/consume", c =>
            {
                Consume(c, Battle(c, c.IntArg(0), true));
                return null;
            });
            router.Post("/bouts", BeginBout);
        }

        /// <summary>
        /// The item that counts PVP points, which the arena shop's lines cost.
        /// </summary>
        public static ItemMaster ArenaCoin(Store store)
        {
            var coin = store.Master.Items.FirstOrDefault(i => i.Key == "arena_coin");
            if (coin == null) throw new InvalidOperationException("the master data has no arena_coin item");
            return coin;
        }

        /// <summary>
        /// A story episode begun, then read to its end: the end clears it, as a won battle clears its quest.
        /// </summary>
        private static IEnumerable<object> EpisodeProgress(ApiContext c)
        {
            var parameter = c.Require<QuestEpisodeProgressParameter>();
            // A main chapter's episode, or an event chapter's.
            var chapter = c.Store.Master.AllChapters.FirstOrDefault(ch => ch.Id == parameter.chapterId);
            if (chapter == null) throw ApiError.NotFound("no chapter " + parameter.chapterId);
            var quest = chapter.Quests.FirstOrDefault(q => q.Id == c.IntArg(0) && q.Episode != 0);
            if (quest == null) throw ApiError.NotFound("no episode " + c.Arg(0) + " in chapter " + chapter.Id);
            if (!IsQuestOpen(c, chapter, quest)) throw ApiError.PreconditionFailed("episode " + quest.Id + " is not open");
            if (parameter.episodeProgress == QuestEpisodeProgressParameter.EpisodeProgressType.Start)
            {
                c.User.EpisodesStarted.Add(quest.Id);
                return null;
            }
            if (!c.User.EpisodesStarted.Remove(quest.Id)) throw ApiError.PreconditionFailed("episode " + quest.Id + " was not begun");
            // An event's episode read counts for the event's missions.
            if (c.User.ClearedQuests.Add(quest.Id) && EventHandlers.OfChapter(c.Store, chapter.Id) != null) c.User.Count("event_story");
            return null;
        }

        /// <summary>
        /// A character's episode of each kind (the master's count of them): the first is open to whoever holds the
        /// character, each other once the one before it is read. Its id is the character's id and its kind.
        /// </summary>
        private static App.Models.CharacterEpisode CharacterEpisode(ApiContext c, CharacterMaster character, int kind)
        {
            var id = character.Id * 10 + kind;
            return new App.Models.CharacterEpisode
            {
                id = id, kind = (App.Models.CharacterEpisode.Kind) kind, title = character.Name,
                isOpen = kind == 1 || c.User.CharacterEpisodesRead.Contains(id - 1), hasViewed = c.User.CharacterEpisodesRead.Contains(id)
            };
        }

        /// <summary>
        /// A held character's open episode read to its end: the first reading gives its gems and opens the next one.
        /// </summary>
        private static IEnumerable<object> ReadCharacterEpisode(ApiContext c)
        {
            var id = c.IntArg(0);
            var kind = id % 10;
            var rewards = c.Store.Master.CharacterEpisodes;
            var character = c.User.Units.Any(u => u.CharacterId == id / 10) ? c.Store.Master.Character(id / 10) : null;
            if (character == null || kind < 1 || kind > rewards.Gems.Count) throw ApiError.NotFound("no character episode " + id);
            if (!CharacterEpisode(c, character, kind).isOpen) throw ApiError.PreconditionFailed("character episode " + id + " is not open");
            var result = new CharacterEpisodeReadResult();
            if (!c.User.CharacterEpisodesRead.Add(id)) return UserHandlers.One(result);
            c.User.FreeGem += rewards.Gems[kind - 1];
            result.episodeReward = new EpisodeReward
            {
                id = (uint) id, count = (uint) rewards.Gems[kind - 1],
                item = new ListableItem
                {
                    name = rewards.RewardName, category = ListableItem.ItemCategory.FREE_PAYMENT_CURRENCY, description = rewards.RewardName,
                    iconId = rewards.RewardResourceId, resourceID = rewards.RewardResourceId
                }
            };
            if (kind < rewards.Gems.Count) result.newOpenEpisode = CharacterEpisode(c, character, kind + 1);
            return UserHandlers.One(result);
        }

        /// <summary>
        /// Spends a key of the group's kind to open the group for as long as a key keeps it open.
        /// </summary>
        private static IEnumerable<object> OpenQuestGroup(ApiContext c)
        {
            var group = c.IntArg(0);
            var quest = c.Store.Master.Chapters.SelectMany(ch => ch.Quests).FirstOrDefault(q => q.Group == group);
            if (quest == null) throw ApiError.NotFound("no quest group " + group);
            if (IsGroupOpen(c, group)) throw ApiError.PreconditionFailed("quest group " + group + " is open already");
            c.Store.UseItem(c.User, KeyItem(c, quest.OpenKey).Id, 1);
            c.User.QuestGroupsOpenUntil[group] = Store.Now + QUEST_GROUP_OPEN_SECONDS;
            return null;
        }

        // The key items by OpenTimeLimit.KeyType: 1 the dungeon key, 2 the extra one.
        private static ItemMaster KeyItem(ApiContext c, int keyType)
        {
            var key = c.Store.Master.Items.FirstOrDefault(i => i.Key == (keyType == 2 ? "extra_dungeon_key" : "dungeon_key"));
            if (key == null) throw ApiError.NotFound("no key item of kind " + keyType);
            return key;
        }

        private static int GroupOpenSeconds(ApiContext c, int group)
        {
            long until;
            return c.User.QuestGroupsOpenUntil.TryGetValue(group, out until) ? (int) Math.Max(0, until - Store.Now) : 0;
        }

        private static bool IsGroupOpen(ApiContext c, int group)
        {
            return GroupOpenSeconds(c, group) > 0;
        }

        private static ChapterMaster FindChapter(ApiContext c, int id)
        {
            var chapter = c.Store.Master.Chapters.FirstOrDefault(ch => ch.Id == id);
            if (chapter == null) throw ApiError.NotFound("no chapter " + id);
            return chapter;
        }

        /// <summary>
        /// The first chapter is open; each other one opens when the one before it is all cleared.
        /// </summary>
        private static bool IsChapterOpen(ApiContext c, ChapterMaster chapter)
        {
            // Chapters open in order inside their world.
            var world = c.Store.Master.Worlds.FirstOrDefault(w => w.Chapters.Contains(chapter));
            var chapters = world == null ? new List<ChapterMaster>() : world.Chapters;
            var index = chapters.IndexOf(chapter);
            return index <= 0 || chapters[index - 1].Quests.All(q => c.User.ClearedQuests.Contains(q.Id));
        }

        /// <summary>
        /// Inside an open chapter, a story episode is open to read; a battle opens when the battle
        /// before it is cleared.
        /// </summary>
        private static bool IsQuestOpen(ApiContext c, ChapterMaster chapter, QuestMaster quest)
        {
            if (!IsChapterOpen(c, chapter)) return false;
            if (quest.Episode != 0) return true;
            var before = chapter.Quests.TakeWhile(q => q != quest).LastOrDefault(q => q.Episode == 0);
            return before == null || c.User.ClearedQuests.Contains(before.Id);
        }

        public static int ClearedRate(ApiContext c, ChapterMaster chapter)
        {
            return chapter.Quests.Count == 0 ? 0 : 100 * chapter.Quests.Count(q => c.User.ClearedQuests.Contains(q.Id)) / chapter.Quests.Count;
        }

        private static App.Models.ListableChapter ListableChapter(ApiContext c, ChapterMaster chapter)
        {
            var rate = ClearedRate(c, chapter);
            var listable = new App.Models.ListableChapter
            {
                id = chapter.Id, name = chapter.Name, number = chapter.Number, synopsis = chapter.Name,
                cardResourceID = "chapter_" + chapter.Id,
                achievementRate = new App.Models.ListableChapter.AchievementRate { easy = rate, normal = rate, hard = 0 },
                hasOpenQuest = chapter.Quests.Any(q => IsQuestOpen(c, chapter, q) && !c.User.ClearedQuests.Contains(q.Id)),
                isNew = IsChapterOpen(c, chapter) && rate == 0
            };
            // The client reads a clear flag for each difficulty, as it reads their rates.
            listable.ChapterStatus.Add(new App.Models.ListableChapter.ClearStatus { difficulty = "easy", isClear = listable.achievementRate.easy == 100 });
            listable.ChapterStatus.Add(new App.Models.ListableChapter.ClearStatus { difficulty = "normal", isClear = listable.achievementRate.normal == 100 });
            listable.ChapterStatus.Add(new App.Models.ListableChapter.ClearStatus { difficulty = "hard", isClear = listable.achievementRate.hard == 100 });
            return listable;
        }

        private static App.Models.Chapter Chapter(ApiContext c, ChapterMaster chapter)
        {
            if (!IsChapterOpen(c, chapter)) throw ApiError.PreconditionFailed("chapter " + chapter.Id + " is not open");
            var rate = ClearedRate(c, chapter);
            var list = new App.Models.Chapter.QuestList { achievementRate = rate, clearedRate = rate };
            list.quests.AddRange(chapter.Quests.Where(q => IsQuestOpen(c, chapter, q)).Select(q => Quest(c, q)));
            var result = new App.Models.Chapter
            {
                id = chapter.Id, name = chapter.Name, number = chapter.Number, synopsis = chapter.Name,
                questBgResourceID = "chapter_bg_" + chapter.Id, showMaterialPage = false
            };
            // One difficulty is in the master data; it answers for all three.
            result.easyQuestList = list;
            result.normalQuestList = list;
            result.hardQuestList = list;
            return result;
        }

        /// <summary>
        /// A battle quest as the client's QuestFactory reads it.
        /// </summary>
        public static App.Models.Quest Quest(ApiContext c, QuestMaster quest)
        {
            if (quest.Episode != 0)
            {
                // A story episode: its scenario is numbered in its chapter and costs nothing.
                return new App.Models.Quest
                {
                    id = quest.Id, type = "episode", name = quest.Name,
                    episode = new QuestEpisode { scenarioId = quest.Id, number = quest.Episode, name = quest.Name },
                    isNew = !c.User.ClearedQuests.Contains(quest.Id), isCleared = c.User.ClearedQuests.Contains(quest.Id)
                };
            }
            // The master data gives quests no mana of their own: neutral, which the client reads by name.
            var battle = new QuestBattle
            {
                battleId = quest.Id,
                questMana = new App.Models.QuestMana { type = App.Models.QuestMana.ManaType.Normal },
                recommendedMana = new Mana { type = Mana.ManaType.Normal }
            };
            // The client names an AP cost "stamina" (AdmissionConsumeFactory).
            battle.admissionConsumes.Add(new AdmissionConsume { type = "stamina", count = (uint) quest.Ap });
            battle.achievements.AddRange(c.Store.Master.QuestAchievements.Select((goal, i) => new App.Models.Achievement
            {
                index = i, description = goal.Description, reward = new App.Models.Reward(),
                status = c.User.QuestAchievements.Contains((quest.Id, i)) ? App.Models.Achievement.Status.Completed : App.Models.Achievement.Status.Locked
            }));
            if (quest.Group != 0)
            {
                // A group a key opens: closed with no start of its own, or open until the key's time runs out.
                var open = GroupOpenSeconds(c, quest.Group);
                battle.questGroupID = quest.Group;
                battle.openTimeLimit = new OpenTimeLimit { isOpen = open > 0, endRemainSeconds = (uint) open, openKey = (OpenTimeLimit.KeyType) quest.OpenKey };
            }
            return new App.Models.Quest
            {
                id = quest.Id, type = "battle", name = quest.Name, battle = battle,
                isNew = !c.User.ClearedQuests.Contains(quest.Id), isCleared = c.User.ClearedQuests.Contains(quest.Id)
            };
        }

        private static BattleProgress Battle(ApiContext c, int id, bool match)
        {
            BattleProgress battle;
            if (!c.User.Battles.TryGetValue(id, out battle) || battle.IsMatch != match) throw ApiError.NotFound("no battle " + id);
            if (battle.Ended) throw ApiError.PreconditionFailed("battle " + id + " is over");
            return battle;
        }

        private static void Consume(ApiContext c, BattleProgress battle)
        {
            if (battle.Consumed) return;
            if (battle.IsMatch)
            {
                if (c.User.Bp < ARENA_BP_COST) throw ApiError.PreconditionFailed("not enough BP");
                c.User.Bp -= ARENA_BP_COST;
            }
            else
            {
                var ap = c.Store.Master.Quest(battle.QuestId).Ap;
                if (c.User.Ap < ap) throw ApiError.PreconditionFailed("not enough AP");
                c.User.Ap -= ap;
                c.User.ApCountedAt = Math.Min(c.User.ApCountedAt, Store.Now);
            }
            battle.Consumed = true;
        }

        public static CharacterGroupMaster.Element ElementOf(string element)
        {
            switch (element)
            {
                case "fire": return CharacterGroupMaster.Element.RED;
                case "water": return CharacterGroupMaster.Element.BLUE;
                case "wind": return CharacterGroupMaster.Element.GREEN;
                case "light": return CharacterGroupMaster.Element.WHITE;
                case "dark": return CharacterGroupMaster.Element.BLACK;
                default: return CharacterGroupMaster.Element.NORMAL;
            }
        }

        private static BattleCharacter BattleCharacter(Store store, UserState owner, OwnedUnit unit)
        {
            var master = store.Master.Character(unit.CharacterId);
            var detail = Models.Unit(store, owner, unit);
            var character = new BattleCharacter
            {
                resourceID = master.ResourceId, name = master.Name, element = ElementOf(master.Element),
                unitType = (CharacterGroupMaster.UnitType) master.UnitType, level = (uint) unit.Level, status = detail.status,
                eponym = master.Name,
                skill = detail.character.defaultSkill
            };
            character.activeSkills.AddRange(detail.character.activeSkills);
            character.equipments.AddRange(detail.status.equipments);
            return character;
        }

        private static BattleParty Party(Store store, UserState user, int[] members, OwnedUnit supporter, UserState supporterOwner)
        {
            var slots = members.Select(id => user.Units.FirstOrDefault(u => u.Id == id)).Select(u => u == null ? null : BattleCharacter(store, user, u)).ToArray();
            if (supporter != null && slots[5] == null) slots[5] = BattleCharacter(store, supporterOwner, supporter);
            return new BattleParty
            {
                gameUserID = user.Id,
                formation = new BattleFormation
                {
                    member1 = slots[0], member2 = slots[1], member3 = slots[2], member4 = slots[3], member5 = slots[4], member6 = slots[5]
                }
            };
        }

        private static int[] PartyOf(ApiContext c, UserState user, int slot)
        {
            int[] members;
            if (!user.Parties.TryGetValue(slot, out members) || members[0] == 0) throw ApiError.PreconditionFailed("party " + slot + " has no leader");
            return members;
        }

        /// <summary>
        /// Each enemy may drop gold and, by chance, an item; what may drop is kept so the result
        /// can only claim that.
        /// </summary>
        private static Wave Wave(ApiContext c, BattleProgress progress, List<int> enemies, int step, bool boss, int level)
        {
            var formation = new BattleFormation();
            var members = new BattleCharacter[6];
            for (var i = 0; i < enemies.Count && i < 6; i++)
            {
                var master = c.Store.Master.Character(enemies[i]);
                var unit = new OwnedUnit { CharacterId = master.Id, Grade = master.Grade, Level = Math.Max(1, level + (boss ? 2 : 0)) };
                // An enemy is no player's unit: it wears none of the player's pieces.
                var enemy = BattleCharacter(c.Store, new UserState(), unit);
                enemy.dropGold = (uint) (ENEMY_GOLD_PER_LEVEL * unit.Level);
                progress.DropGold += (int) enemy.dropGold;
                if (c.Store.Random.NextDouble() < ENEMY_DROP_RATE)
                {
                    var item = c.Store.Master.Items[c.Store.Random.Next(c.Store.Master.Items.Count)];
                    enemy.dropItems.Add(new DropableItem { type = "item", id = item.Id, count = 1, dropRate = (float) ENEMY_DROP_RATE, rarity = item.Rarity.ToString() });
                    progress.Drops.Add(new DropItemEntry { Type = "item", Id = item.Id, Count = 1 });
                }
                members[i] = enemy;
            }
            formation.member1 = members[0]; formation.member2 = members[1]; formation.member3 = members[2];
            formation.member4 = members[3]; formation.member5 = members[4]; formation.member6 = members[5];
            return new App.Models.Wave { step = step, isBoss = boss, party = new BattleParty { gameUserID = 0, formation = formation }, background = "bg_" + progress.ChapterId, bgmID = boss ? "bgm_boss" : "bgm_battle" };
        }

        private static IEnumerable<object> AdminDrop(ApiContext c, IEnumerable<object> entries)
        {
            string authorization;
            if (!c.Headers.TryGetValue("Authorization", out authorization) || !authorization.StartsWith("Basic ")) throw new ApiError(401, "no Basic credentials");
            return new object[] { new RawReply("application/json", System.Text.Json.JsonSerializer.Serialize(entries.ToList())) };
        }

        // Each item's chance from one enemy: an enemy drops at ENEMY_DROP_RATE one of the items, each as likely.
        private static float ItemDropRate(Store store)
        {
            return (float) (ENEMY_DROP_RATE / store.Master.Items.Count);
        }

        /// <summary>
        /// A drop group for each enemy of the quests (a story quest has no waves): the items it may drop, at their rates.
        /// </summary>
        private static IEnumerable<object> DropGroups(Store store)
        {
            var enemies = store.Master.Chapters.SelectMany(ch => ch.Quests).Where(q => q.Waves != null).SelectMany(q => q.Waves).SelectMany(w => w).Distinct().OrderBy(id => id);
            return enemies.Select(id => (object) new Dictionary<string, object>
            {
                { "id", id },
                { "comment", store.Master.Character(id).Name },
                { "items", store.Master.Items.Select(item => new Dictionary<string, object>
                    { { "type", "item" }, { "item_id", item.Id }, { "count", 1 }, { "drop_rate", ItemDropRate(store) } }).ToList() }
            });
        }

        /// <summary>
        /// A quest's battle as BeginBattle makes it: its waves' enemies, their level, gold and the items they may drop.
        /// </summary>
        private static object DropBattle(Store store, QuestMaster quest)
        {
            var waves = quest.Waves.Select((enemies, step) =>
            {
                var boss = step == quest.Waves.Count - 1;
                var level = Math.Max(1, quest.Level + (boss ? 2 : 0));
                var formation = new Dictionary<string, object>();
                for (var i = 0; i < enemies.Count && i < 6; i++)
                {
                    formation["member" + (i + 1)] = new Dictionary<string, object>
                    {
                        { "name", store.Master.Character(enemies[i]).Name }, { "level", level }, { "dropGold", ENEMY_GOLD_PER_LEVEL * level },
                        { "dropItems", store.Master.Items.Select(item => new Dictionary<string, object>
                            { { "type", "item" }, { "id", item.Id }, { "count", 1 }, { "dropRate", ItemDropRate(store) } }).ToList() }
                    };
                }
                return new Dictionary<string, object> { { "step", step }, { "party", new Dictionary<string, object> { { "formation", formation } } } };
            }).ToList();
            return new Dictionary<string, object> { { "id", quest.Id }, { "waves", waves } };
        }

        private static IEnumerable<object> BeginBattle(ApiContext c)
        {
            var parameter = c.Require<BeginBattleParameter>();
            // The client sends an event quest with its event's chapter (EventLimitedQuestInfo's chapters).
            var ev = EventHandlers.OfChapter(c.Store, parameter.chapterId);
            var chapter = ev == null ? FindChapter(c, parameter.chapterId) : ev.Chapter.Id == parameter.chapterId ? ev.Chapter : ev.LimitedChapter;
            var quest = chapter.Quests.FirstOrDefault(q => q.Id == parameter.questId);
            if (quest == null || quest.Episode != 0) throw ApiError.NotFound("no battle quest " + parameter.questId + " in chapter " + chapter.Id);
            if (ev != null) EventHandlers.RequirePlayable(c, ev, quest);
            else if (!IsQuestOpen(c, chapter, quest)) throw ApiError.PreconditionFailed("quest is not open");
            else if (quest.Group != 0 && !IsGroupOpen(c, quest.Group)) throw ApiError.PreconditionFailed("quest group " + quest.Group + " is not open");
            // Too little AP is the refusal the client waits for: 412 is in its through codes, and the
            // error's code (QuestBattleErrorCode.ApIsNotEnough) opens its AP popup.
            if (c.User.Ap < quest.Ap) throw ApiError.PreconditionFailed("not enough AP", AP_IS_NOT_ENOUGH);
            var members = PartyOf(c, c.User, parameter.slotNumber);
            OwnedUnit supporter = null;
            UserState supporterOwner = null;
            if (parameter.supportUserId > 0)
            {
                supporterOwner = c.Store.RequireUser(parameter.supportUserId);
                supporter = supporterOwner.Units.FirstOrDefault(u => u.Id == supporterOwner.PartnerUnitId);
            }

            var progress = new BattleProgress
            {
                Id = c.Store.NextId(), QuestId = quest.Id, ChapterId = chapter.Id, Slot = parameter.slotNumber,
                SupporterId = supporter == null ? 0 : supporterOwner.Id
            };
            var battle = new App.Models.Battle { id = quest.Id };
            for (var i = 0; i < quest.Waves.Count; i++)
            {
                battle.waves.Add(Wave(c, progress, quest.Waves[i], i, i == quest.Waves.Count - 1, quest.Level));
            }
            c.User.Battles[progress.Id] = progress;
            return UserHandlers.One(new BeginBattleResult
            {
                progressId = (uint) progress.Id,
                party = Party(c.Store, c.User, members, supporter, supporterOwner),
                battle = battle,
                battleSeed = (ulong) c.Store.Random.Next(),
                continueCount = 0,
                difficulty = BeginBattleResult.Difficulty.Normal
            });
        }

        /// <summary>
        /// A win pays the quest's gold and experience, the drops the client reports (only those
        /// that could drop), experience for the party, and clears the quest. A loss pays nothing.
        /// </summary>
        private static IEnumerable<object> EndBattle(ApiContext c)
        {
            var progress = Battle(c, c.IntArg(0), false);
            var parameter = c.Require<EndBattleParameter>();
            Consume(c, progress);
            progress.Ended = true;
            var quest = c.Store.Master.Quest(progress.QuestId);
            EventHandlers.CountPlay(c, quest);
            var before = Models.GameUser(c.Store, c.User);
            var result = new EndBattleResult { before = before, completeReward = new App.Models.Reward() };
            // The client names the outcome by its ResultType in lower case: "complete" is a win.
            if (parameter.battleResult == "complete")
            {
                var gold = quest.Gold + Math.Max(0, Math.Min(parameter.acquiredDropGolds, progress.DropGold));
                c.User.Gold += gold;
                result.droppedGold = (uint) gold;
                c.Store.GainExperience(c.User, quest.Experience);
                foreach (var id in c.User.Parties[progress.Slot].Where(id => id != 0))
                {
                    var unit = c.User.Units.FirstOrDefault(u => u.Id == id);
                    if (unit != null) UnitHandlers.AddExperience(unit, quest.Experience);
                }
                var offered = progress.Drops.ToList();
                foreach (var drop in parameter.dropItemList)
                {
                    var match = offered.FirstOrDefault(o => o.Type == drop.type && o.Id == drop.id);
                    if (match == null) continue;
                    offered.Remove(match);
                    c.Store.AddItem(c.User, match.Id, match.Count);
                    result.droppedItems.Add(new ListableItemDrop { item = Models.Item(c.Store.Master.Item(match.Id)), count = match.Count, rarity = c.Store.Master.Item(match.Id).Rarity.ToString() });
                }
                if (parameter.clearWithSupportUser && progress.SupporterId != 0)
                {
                    var supporterOwner = c.Store.FindUser(progress.SupporterId);
                    if (supporterOwner != null) supporterOwner.SupportUses++;
                }
                var statistics = parameter.battleStatistics ?? new BattleStatistics();
                var goals = c.Store.Master.QuestAchievements;
                for (var i = 0; i < goals.Count; i++)
                {
                    if ((goals[i].Turns == 0 || statistics.clearTurn <= goals[i].Turns) && (!goals[i].NoUnitLost || statistics.userUnitsDeadCount == 0))
                    {
                        c.User.QuestAchievements.Add((quest.Id, i));
                    }
                }
                var first = c.User.ClearedQuests.Add(quest.Id);
                c.User.Count("quest");
                var chapter = c.Store.Master.AllChapters.First(ch => ch.Quests.Contains(quest));
                if (first && chapter.CompleteReward != null && chapter.Quests.All(q => c.User.ClearedQuests.Contains(q.Id)))
                {
                    // The chapter's reward for clearing all of it goes to the present box.
                    var reward = chapter.CompleteReward;
                    c.User.Presents.Add(new PresentEntry
                    {
                        Id = c.Store.NextId(), Text = reward.Text, Type = reward.Type, MasterId = reward.Id, Count = reward.Count, CreatedAt = Store.Now
                    });
                }
                var next = chapter.Quests.SkipWhile(q => q != quest).Skip(1).FirstOrDefault();
                result.showNextEpisode = first && next != null;
                result.nextStoryQuestID = next == null ? 0u : (uint) next.Id;
            }
            result.after = Models.GameUser(c.Store, c.User);
            result.overHavingChara = c.User.Units.Count > c.User.CharacterCapacity;
            result.overHavingEquip = c.User.Equipments.Count > c.User.EquipmentCapacity;
            return UserHandlers.One(result);
        }

        /// <summary>
        /// The reward of each class above the first that the user has reached and not yet received
        /// (one a class: its id is the class's).
        /// </summary>
        private static IEnumerable<ArenaReward> ArenaRewards(Store store, UserState user)
        {
            return ArenaClasses(store).Skip(1).Where(a => a.Points <= user.ArenaPoints && !user.ArenaClassRewards.Contains(a.Id)).Select(a => new ArenaReward
            {
                rewardID = (uint) a.Id, classID = (uint) a.Id, className = a.Name,
                content = new ArenaReward.Content { virtualCurrencyAmount = (uint) a.Gems, subCurrencyAmount = (uint) a.SubCurrency }
            }).ToList();
        }

        /// <summary>
        /// The master data's classes; without them, a class every 100 points, with no reward.
        /// </summary>
        private static List<ArenaClassMaster> ArenaClasses(Store store)
        {
            if (store.Master.ArenaClasses != null && store.Master.ArenaClasses.Count > 0) return store.Master.ArenaClasses;
            return Enumerable.Range(1, 10).Select(id => new ArenaClassMaster { Id = id, Name = id == 1 ? "Beginner" : "Class " + id, Points = (id - 1) * 100 }).ToList();
        }

        public static App.Models.ArenaStatus ArenaStatus(Store store, UserState user)
        {
            var ranking = store.Users.Count(u => u.ArenaPoints > user.ArenaPoints) + 1;
            var rank = Rank(store, user.ArenaPoints);
            var next = ArenaClasses(store).FirstOrDefault(a => a.Points > user.ArenaPoints);
            return new App.Models.ArenaStatus
            {
                isBeginnerClass = rank.classID == 1,
                classID = rank.classID,
                className = rank.className,
                totalRankingNumber = (uint) ranking,
                rankingPoint = (uint) user.ArenaPoints,
                needRpForNextArenaClass = next == null ? 0u : (uint) (next.Points - user.ArenaPoints),
                winningStreakNumber = (uint) user.ArenaStreak,
                gameStatus = Games(user)
            };
        }

        /// <summary>
        /// The highest class whose points the user has.
        /// </summary>
        private static ArenaRank Rank(Store store, int points)
        {
            var classes = ArenaClasses(store);
            var reached = classes.LastOrDefault(a => a.Points <= points) ?? classes[0];
            return new ArenaRank { rankingPoint = (uint) points, classID = (uint) reached.Id, className = reached.Name };
        }

        private static App.Models.ArenaStatus.GameStatus Games(UserState user)
        {
            return new App.Models.ArenaStatus.GameStatus
            {
                gameCount = (uint) (user.ArenaWins + user.ArenaLosses), winCount = (uint) user.ArenaWins, loseCount = (uint) user.ArenaLosses
            };
        }

        private static IEnumerable<ArenaListItem> Ranked(ApiContext c, IEnumerable<UserState> users)
        {
            return users.OrderByDescending(u => u.ArenaPoints).Select((u, i) => new ArenaListItem
            {
                gameUser = Models.GameUser(c.Store, u), rank = Rank(c.Store, u.ArenaPoints), guild = SocialHandlers.Guild(GuildOf(c.Store, u)),
                isSelf = u == c.User, rankingNumber = (uint) (i + 1)
            });
        }

        /// <summary>
        /// The rival is the other user closest in arena points with a party; without one, the
        /// user's own first party stands in as a mirror match. Too little BP is refused in the
        /// result with code 406, which PartySelectArenaView reads as "BP shortage".
        /// </summary>
        private static IEnumerable<object> BeginMatch(ApiContext c)
        {
            var parameter = c.Require<BeginMatchParameter>();
            var members = PartyOf(c, c.User, parameter.slotNumber);
            if (c.User.Bp < ARENA_BP_COST)
            {
                return UserHandlers.One(new BeginMatchResult { isSuccess = false, error = Models.Error(406, "not enough BP") });
            }
            var open = c.User.Battles.Values.FirstOrDefault(b => b.IsMatch && !b.Ended);
            if (open != null)
            {
                if (!parameter.force) return UserHandlers.One(new BeginMatchResult { isSuccess = false, error = Models.Error(409, "a match is still open") });
                open.Ended = true;
            }
            var rival = c.Store.Users.Where(u => u != c.User && ArenaParty(u) != null)
                .OrderBy(u => Math.Abs(u.ArenaPoints - c.User.ArenaPoints)).FirstOrDefault() ?? c.User;
            var rivalMembers = ArenaParty(rival) ?? rival.Parties.Values.First(p => p[0] != 0);
            var progress = new BattleProgress { Id = c.Store.NextId(), IsMatch = true, RivalId = rival.Id, Slot = parameter.slotNumber };
            c.User.Battles[progress.Id] = progress;
            var result = new BeginMatchResult
            {
                matchID = (uint) progress.Id,
                myself = MatchPlayer(c.Store, c.User),
                opponent = MatchPlayer(c.Store, rival),
                party = Party(c.Store, c.User, members, null, null),
                battleSeed = (ulong) c.Store.Random.Next(),
                isSuccess = true
            };
            result.waves.Add(new App.Models.Wave { step = 0, isBoss = true, party = Party(c.Store, rival, rivalMembers, null, null), background = "bg_arena", bgmID = "bgm_arena" });
            return UserHandlers.One(result);
        }

        /// <summary>
        /// The user's first arena party with a leader.
        /// </summary>
        private static int[] ArenaParty(UserState user)
        {
            return user.Parties.Where(p => p.Key > UnitHandlers.PARTY_SLOTS && p.Value[0] != 0).OrderBy(p => p.Key).Select(p => p.Value).FirstOrDefault();
        }

        /// <summary>
        /// A friendly bout: one of the user's parties against a party of a friend. Party ids are
        /// those Models.Party gives (owner id * 100 + slot). Nothing is won or lost, so no progress is kept.
        /// </summary>
        private static IEnumerable<object> BeginBout(ApiContext c)
        {
            var parameter = c.Require<BeginBoutParameter>();
            Func<uint, string, IEnumerable<object>> refuse = (code, why) => UserHandlers.One(new BeginBoutResult { error = Models.Error(code, why) });
            if (parameter.playerPartyID / 100 != c.User.Id) return refuse(404, "not the user's party");
            var rival = c.Store.FindUser(parameter.friendPartyID / 100);
            if (rival == null || rival == c.User || !c.User.Friends.Contains(rival.Id)) return refuse(412, "not a friend's party");
            int[] members, rivalMembers;
            if (!c.User.Parties.TryGetValue(parameter.playerPartyID % 100, out members) || members[0] == 0) return refuse(412, "the party has no leader");
            if (!rival.Parties.TryGetValue(parameter.friendPartyID % 100, out rivalMembers) || rivalMembers[0] == 0) return refuse(412, "the friend's party has no leader");
            var result = new BeginBoutResult
            {
                myself = MatchPlayer(c.Store, c.User),
                opponent = MatchPlayer(c.Store, rival),
                party = Party(c.Store, c.User, members, null, null),
                battleSeed = (ulong) c.Store.Random.Next()
            };
            result.waves.Add(new App.Models.Wave { step = 0, isBoss = true, party = Party(c.Store, rival, rivalMembers, null, null), background = "bg_arena", bgmID = "bgm_arena" });
            return UserHandlers.One(result);
        }

        private static GuildState GuildOf(Store store, UserState user)
        {
            GuildState guild;
            store.Guilds.TryGetValue(user.GuildId, out guild);
            return guild;
        }

        private static MatchPlayer MatchPlayer(Store store, UserState user)
        {
            return new MatchPlayer
            {
                name = user.Name, icon = user.Icon, guild = SocialHandlers.Guild(GuildOf(store, user)),
                rank = Rank(store, user.ArenaPoints)
            };
        }

        private static IEnumerable<object> EndMatch(ApiContext c)
        {
            var progress = Battle(c, c.IntArg(0), true);
            var parameter = c.Require<EndBattleParameter>();
            Consume(c, progress);
            progress.Ended = true;
            var before = Rank(c.Store, c.User.ArenaPoints);
            var won = parameter.battleResult == "complete";
            if (won)
            {
                c.User.ArenaPoints += ARENA_WIN_POINTS;
                c.User.ArenaStreak++;
                c.User.ArenaWins++;
                c.User.Gold += ARENA_WIN_GOLD;
                c.Store.AddItem(c.User, ArenaCoin(c.Store).Id, ARENA_WIN_COINS);
            }
            else
            {
                c.User.ArenaPoints = Math.Max(0, c.User.ArenaPoints - ARENA_LOSE_POINTS);
                c.User.ArenaStreak = 0;
                c.User.ArenaLosses++;
            }
            return UserHandlers.One(new EndMatchResult
            {
                before = before, after = Rank(c.Store, c.User.ArenaPoints),
                pp = won ? (uint) ARENA_WIN_POINTS : 0u, winningStreakNumber = (uint) c.User.ArenaStreak, gameStatus = Games(c.User), isSuccess = true
            });
        }
    }
}
