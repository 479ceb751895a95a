// Stand-in for the game's server: missions, the present box and its log (MissionRepository, PresentRepository,
// ReceivedHistoryRepository, DistributionHttp).
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;

namespace GameServer
{
    public static class MissionHandlers
    {
        public static void Add(Router router)
        {
            router.Get("/missions", c => UserHandlers.One(List(c.Store, c.User)));
            router.Post("/missions/{}/receive", c => ReceiveMissions(c, m => m.Event == 0 && m.Kind == c.Arg(0)));
            // An event's missions, by the event's type and id.
            router.Get("/missions/event/{}/{}", c =>
            {
                var list = new EventMissionList();
                list.accumulation.AddRange(c.Store.Master.Missions.Where(m => m.Event == c.IntArg(1)).Select(m => Mission(c.Store, c.User, m)));
                return UserHandlers.One(list);
            });
            router.Post("/missions/event/{}/{}/receive", c => ReceiveMissions(c, m => m.Event == c.IntArg(1)));

            router.Get("/presents", Presents);
            router.Post("/presents/receive", ReceivePresents);
            router.Get("/present_logs", c => c.User.PresentLog.OrderByDescending(p => p.ReceivedAt).Select(p => (object) new PresentLog
            {
                presentDetailText = p.Text,
                content = Models.PresentContent(c.Store, p.Type, p.MasterId, p.Count),
                receivedDateTime = (uint) p.ReceivedAt
            }));
            // Distributions (operator gifts) that have started move into the box, each once.
            router.Post("/distributions/receive", c =>
            {
                foreach (var distribution in NewDistributions(c.Store, c.User).ToList())
                {
                    var gift = distribution.Gift;
                    c.User.Presents.Add(new PresentEntry
                    {
                        Id = c.Store.NextId(), Text = gift.Text, Type = gift.Type, MasterId = gift.Id, Count = gift.Count, CreatedAt = Store.Now
                    });
                    c.User.DistributionsReceived.Add(distribution.Id);
                }
                return null;
            });
        }

        /// <summary>
        /// The operator's gifts that have started and are not in the user's box yet.
        /// </summary>
        public static IEnumerable<DistributionMaster> NewDistributions(Store store, UserState user)
        {
            return (store.Master.Distributions ?? new List<DistributionMaster>()).Where(d => d.Start <= Store.Now && !user.DistributionsReceived.Contains(d.Id));
        }

        /// <summary>
        /// Missions whose counter is reached and whose reward is not taken yet.
        /// </summary>
        public static IEnumerable<MissionMasterData> Receivable(Store store, UserState user)
        {
            return store.Master.Missions.Where(m => m.Event == 0 && !user.MissionsReceived.Contains(m.Id) && user.Counter(m.Counter) >= m.Required);
        }

        private static MissionList List(Store store, UserState user)
        {
            var list = new MissionList();
            foreach (var master in store.Master.Missions.Where(m => m.Event == 0))
            {
                var mission = Mission(store, user, master);
                if (master.Kind == "daily") list.daily.Add(mission);
                else if (master.Kind == "weekly") list.weekly.Add(mission);
                else list.beginner.Add(mission);
            }
            return list;
        }

        private static App.Models.Mission Mission(Store store, UserState user, MissionMasterData master)
        {
            var content = Models.PresentContent(store, master.Reward.Type, master.Reward.Id, master.Reward.Count);
            return new App.Models.Mission
            {
                id = (uint) master.Id,
                master = new MissionMaster
                {
                    id = (uint) master.Id,
                    resourceID = "mission_" + master.Counter,
                    description = master.Description,
                    requiredCount = (uint) master.Required,
                    reward = new MissionReward
                    {
                        id = content.itemID,
                        resourceID = content.resourceID,
                        grade = content.grade,
                        name = content.name,
                        count = content.count,
                        type = master.Reward.Type == "character" ? MissionReward.ContentType.Character
                            : master.Reward.Type == "equipment" ? MissionReward.ContentType.Equipment
                            : MissionReward.ContentType.Item
                    }
                },
                achievementCount = (uint) Math.Min(user.Counter(master.Counter), master.Required),
                rewardGot = user.MissionsReceived.Contains(master.Id),
                endDate = (uint) ((Store.Now / 86400 + 1) * 86400)
            };
        }

        /// <summary>
        /// Rewards are granted at once and listed as received (the client shows them and reloads its
        /// currencies); a mission not reached or already taken, or whose reward finds its box full, is refused.
        /// </summary>
        private static IEnumerable<object> ReceiveMissions(ApiContext c, Func<MissionMasterData, bool> onPath)
        {
            var parameter = c.Require<MissionReceiveRewardParameter>();
            var result = new ReceivePresentResult { isSuccess = true };
            foreach (var id in parameter.missionIds)
            {
                var master = c.Store.Master.Missions.FirstOrDefault(m => m.Id == id && onPath(m));
                if (master == null || c.User.MissionsReceived.Contains(id) || c.User.Counter(master.Counter) < master.Required)
                {
                    result.isSuccess = false;
                    result.error.Add(Models.Error(412, "mission " + id + " can't be received"));
                    continue;
                }
                var reward = new PresentEntry { Text = "Mission: " + master.Description, Type = master.Reward.Type, MasterId = master.Reward.Id, Count = master.Reward.Count };
                if (!Give(c, result, reward)) continue;
                c.User.MissionsReceived.Add(id);
            }
            result.isSuccess = result.error.Count == 0;
            result.unreceivedCount = result.error.Count;
            return UserHandlers.One(result);
        }

        /// <summary>
        /// An event's missions whose counter is reached and whose reward is not taken yet.
        /// </summary>
        public static int ReceivableOfEvent(Store store, UserState user, int eventId)
        {
            return store.Master.Missions.Count(m => m.Event == eventId && !user.MissionsReceived.Contains(m.Id) && user.Counter(m.Counter) >= m.Required);
        }

        private static IEnumerable<object> Presents(ApiContext c)
        {
            string tab;
            c.Query.TryGetValue("tab", out tab);
            var summon = tab == "summon";
            return c.User.Presents.Where(p => (p.Type == "summon") == summon).Select(p => (object) Models.Present(c.Store, p));
        }

        /// <summary>
        /// Each present is granted unless the box it goes to is full; the ones left stay in the box.
        /// </summary>
        private static IEnumerable<object> ReceivePresents(ApiContext c)
        {
            var parameter = c.Require<ReceivePresentParameter>();
            var result = new ReceivePresentResult { isSuccess = true };
            foreach (var id in parameter.presentIds)
            {
                var present = c.User.Presents.FirstOrDefault(p => p.Id == id);
                // Tickets are opened on their own paths.
                if (present == null || present.Type == "summon" || present.Type == "selectable")
                {
                    result.error.Add(Models.Error(404, "no present " + id));
                    continue;
                }
                if (!Give(c, result, present)) continue;
                c.User.Presents.Remove(present);
                present.ReceivedAt = Store.Now;
                c.User.PresentLog.Add(present);
            }
            result.isSuccess = result.error.Count == 0;
            result.unreceivedCount = c.User.Presents.Count(p => p.Type != "summon");
            return UserHandlers.One(result);
        }

        /// <summary>
        /// Grants what a present or a reward names and lists it as received, unless the box it goes to is full.
        /// </summary>
        private static bool Give(ApiContext c, ReceivePresentResult result, PresentEntry present)
        {
            if (present.Type == "character" && c.User.Units.Count + present.Count > c.User.CharacterCapacity
                || present.Type == "equipment" && c.User.Equipments.Count + present.Count > c.User.EquipmentCapacity)
            {
                // The over-limit codes the client tells apart (ReceivePresentResult).
                result.error.Add(Models.Error(present.Type == "character" ? 10001u : 10002u, "box full for " + present.Text));
                return false;
            }
            // A unit not owned before is introduced by the client, in its own lines.
            var isNewUnit = present.Type == "character" && c.User.Units.All(u => u.CharacterId != present.MasterId);
            var granted = c.Store.Grant(c.User, present.Type, present.MasterId, present.Count);
            result.received.Add(Received(c.Store, present, granted));
            if (isNewUnit)
            {
                var character = c.Store.Master.Character(present.MasterId);
                var newCharacter = new NewCharacter
                {
                    id = character.Id, groupID = (uint) character.GroupId, grade = (uint) character.Grade, name = character.Name,
                    unitType = character.UnitType.ToString(), crownName = character.Name, affiliation = string.Empty,
                    worldID = 1, resourceID = character.ResourceId
                };
                newCharacter.messages.AddRange(character.Introduction ?? new List<string>());
                result.newCharacter.Add(newCharacter);
            }
            return true;
        }

        private static ReceivedPresent Received(Store store, PresentEntry present, object granted)
        {
            var received = new ReceivedPresent { presentID = (uint) present.Id };
            switch (present.Type)
            {
                case "character":
                    var character = store.Master.Character(present.MasterId);
                    received.type = ReceivedPresent.ReceivedPresentType.Character;
                    received.character = new ReceivedContentCharacter
                    {
                        id = character.Id, resourceId = character.ResourceId, name = character.Name, count = present.Count,
                        grade = character.Grade, hp = (uint) character.Hp, attack = (uint) character.Attack,
                        defence = (uint) character.Defence, agility = (uint) character.Agility
                    };
                    break;
                case "equipment":
                    var equipment = Models.Equipment(store, (OwnedEquipment) granted);
                    received.type = ReceivedPresent.ReceivedPresentType.Equipment;
                    received.equipment = new ReceivedContentEquipment
                    {
                        id = present.MasterId, name = equipment.master.@group.name, count = present.Count,
                        grade = (int) equipment.master.@group.rarity, main = equipment.main, sub = equipment.sub,
                        random = equipment.random, resourceId = store.Master.Equipment(present.MasterId).ResourceId
                    };
                    break;
                default:
                    var item = store.Master.Item(present.MasterId);
                    received.type = ReceivedPresent.ReceivedPresentType.Item;
                    received.item = new ReceivedContentItem
                    {
                        id = item.Id, name = item.Name, count = present.Count, resourceId = item.ResourceId,
                        description = item.Name, rarity = (uint) item.Rarity
                    };
                    break;
            }
            return received;
        }
    }
}
