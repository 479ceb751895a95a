// Stand-in for the game's server: the user's own data and the home page (GameUserHttp, TutorialHttp, AnnounceHttp,
// LoginBonusHttp, MyPageHttp, MessageWindowHttp, SubTutorialHttp, currencies, notification summary).
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;

namespace GameServer
{
    public static class UserHandlers
    {
        private const int NAME_MAX_LENGTH = 12;

        public static void Add(Router router)
        {
            router.Get("/users/myself", c => One(Models.GameUser(c.Store, c.User)));
            router.Get("/users/myself/bp", c => One(Models.Bp(c.User)));
            router.Get("/users/myself/ap", c => One(Models.Ap(c.Store, c.User)));
            router.Post("/users/myself/bp/recover", RecoverBp);
            router.Post("/users/myself/items/{}/use", UseRecoveryItem);
            router.Post("/users/myself/icons/{}/set", SetIcon);
            router.Post("/users/myself/name", SetName);
            router.Post("/users/myself/birth", SetBirth);
            router.Post("/units/{}/partner/set", c =>
            {
                c.User.PartnerUnitId = c.Store.Unit(c.User, c.IntArg(0)).Id;
                return null;
            });
            router.Post("/units/{}/partner/release", c =>
            {
                if (c.User.PartnerUnitId == c.IntArg(0)) c.User.PartnerUnitId = 0;
                return null;
            });
            router.Get("/user_profile/myself", c => One(Profile(c.Store, c.User, c.User)));
            router.Get("/user_profile/icon", c => Icons(c, false));
            router.Put("/user_profile/icon/see", c => SeeIcons(c, false));
            router.Get("/user_profile/special_icon", c => Icons(c, true));
            router.Put("/user_profile/special_icon/see", c => SeeIcons(c, true));
            router.Get("/user_profile/{}", c => One(Profile(c.Store, c.User, c.Store.RequireUser(c.IntArg(0)))));
            router.Post("/expansion/equipment/add", c => Expand(c, false));
            router.Post("/expansion/character/add", c => Expand(c, true));

            router.Get("/tutorial", c => One(new App.Models.Tutorial { gameUserID = (uint) c.User.Id, progress = c.User.Tutorial }));
            router.Post("/tutorial/progress/update/{}", c =>
            {
                c.User.Tutorial = c.Arg(0);
                return null;
            });
            router.Get("/sub_tutorial/{}/status", c => One(new SubTutorial
            {
                gameUserID = (uint) c.User.Id, sceneName = c.Arg(0), isAccessed = c.User.SubTutorialsSeen.Contains(c.Arg(0))
            }));
            router.Post("/sub_tutorial/{}/accessed", c =>
            {
                c.User.SubTutorialsSeen.Add(c.Arg(0));
                return null;
            });

            router.Get("/announce", c => One(AnnounceIndex(c)));
            router.Get("/announce/list", c => One(AnnounceList(c)));
            router.Get("/announce/{}", c =>
            {
                var announce = FindAnnounce(c, c.IntArg(0));
                return One(new AnnounceDetail
                {
                    announceID = (uint) announce.Id, startDate = announce.Start, announceTitle = announce.Title, announceURL = announce.Url
                });
            });
            router.Post("/announce/{}/see", c =>
            {
                c.User.SeenAnnounces.Add(FindAnnounce(c, c.IntArg(0)).Id);
                return null;
            });

            router.Post("/login_bonus/open", OpenLoginBonus);
            router.Get("/mypage/open", c => One(MyPage(c)));
            router.Put("/mypage_scenario/open", c =>
            {
                // The first home page scenario due (its quest cleared) and not yet opened; opening it
                // here shows it once.
                var due = c.Store.Master.MypageScenarios.FirstOrDefault(m => c.User.ClearedQuests.Contains(m.After) && !c.User.MypageScenariosSeen.Contains(m.Id));
                if (due == null) return One(new HavingMypageScenarioResult { isExist = false });
                c.User.MypageScenariosSeen.Add(due.Id);
                return One(new HavingMypageScenarioResult { isExist = true, mypageScenario = new MypageScenario { resourceId = due.ResourceId, chapterId = due.Chapter } });
            });
            router.Get("/notification_summary", c => One(Summary(c.Store, c.User)));
            router.Get("/users/myself/messages", Messages);
            router.Put("/users/myself/messages/{}", c =>
            {
                // The group GET /users/myself/messages gives is the user's own; once read it is not shown again until it changes.
                uint id;
                if (!uint.TryParse(c.Arg(0), out id) || id != MessageGroupId(c.User)) throw ApiError.NotFound("no message group " + c.Arg(0));
                c.User.MessagesRead.Add(id);
                return null;
            });
            router.Get("/words", c => c.Store.Master.Chapters.Select(chapter => (object) Word(c.User, chapter)));
            router.Put("/words/{}/see", c =>
            {
                var chapter = c.Store.Master.Chapters.FirstOrDefault(ch => ch.Id == c.IntArg(0));
                if (chapter == null) throw ApiError.NotFound("no word " + c.Arg(0));
                if (!c.User.WordsSeen.ContainsKey(chapter.Id)) c.User.WordsSeen[chapter.Id] = Store.Now;
                return One(Word(c.User, chapter));
            });
            router.Get("/characters/voice_patterns", c => null);

            router.Get("/currencies", c => One(Models.Wallet(c.User)));
            router.Get("/gold", c => One(new Gold { count = c.User.Gold }));
            router.Get("/sub_currency", c => One(new SubCurrency { count = c.User.SubCurrency }));
        }

        public static IEnumerable<object> One(object message)
        {
            return new[] { message };
        }

        /// <summary>
        /// "half" brings back half the maximum BP and "full" all of it, for the gems the master names.
        /// </summary>
        private static IEnumerable<object> RecoverBp(ApiContext c)
        {
            var type = c.Require<BPRecoverParameter>().type ?? string.Empty;
            int gems;
            if (!c.Store.Master.BpRecoveryGems.TryGetValue(type, out gems)) throw ApiError.BadRequest("unknown recovery " + type);
            if (c.User.Bp >= c.User.MaxBp) throw ApiError.PreconditionFailed("BP is full");
            c.Store.SpendGem(c.User, gems);
            c.User.Bp = type == "full" ? c.User.MaxBp : Math.Min(c.User.MaxBp, c.User.Bp + Math.Max(1, c.User.MaxBp / 2));
            return One(Models.Bp(c.User));
        }

        private static IEnumerable<object> UseRecoveryItem(ApiContext c)
        {
            var item = c.Store.Master.Items.FirstOrDefault(i => i.Key == c.Arg(0));
            if (item == null) throw ApiError.NotFound("no item " + c.Arg(0));
            c.Store.UseItem(c.User, item.Id, 1);
            c.User.Ap += item.Key.EndsWith("_half") ? c.User.MaxAp / 2 : c.User.MaxAp;
            return One(Models.Ap(c.Store, c.User));
        }

        private static IEnumerable<object> SetIcon(ApiContext c)
        {
            var icon = c.Store.Master.UserIcons.FirstOrDefault(i => i.Id == c.IntArg(0));
            if (icon == null) throw ApiError.NotFound("no icon " + c.Arg(0));
            c.User.Icon = icon.ResourceId;
            return null;
        }

        private static IEnumerable<object> SetName(ApiContext c)
        {
            var parameter = c.Require<PostUserNameParameter>();
            var name = (parameter.name ?? string.Empty).Trim();
            if (name.Length == 0 || name.Length > NAME_MAX_LENGTH) throw ApiError.NotAcceptable("name length");
            c.User.Name = name;
            c.User.TextId = parameter.textID;
            return null;
        }

        private static IEnumerable<object> SetBirth(ApiContext c)
        {
            var parameter = c.Require<UpdateUserBirthParameter>();
            if (parameter.month < 1 || parameter.month > 12 || parameter.year < 1900 || parameter.year > DateTime.UtcNow.Year)
            {
                throw ApiError.NotAcceptable("no such birth month");
            }
            c.User.BirthYear = parameter.year;
            c.User.BirthMonth = parameter.month;
            return null;
        }

        public static UserProfile Profile(Store store, UserState viewer, UserState user)
        {
            var partner = user.Units.FirstOrDefault(u => u.Id == user.PartnerUnitId);
            var partnerUnit = partner == null ? null : Models.Unit(store, user, partner);
            if (partnerUnit != null) partnerUnit.isOwner = viewer == user;
            GuildState guild;
            store.Guilds.TryGetValue(user.GuildId, out guild);
            return new UserProfile
            {
                gameUser = Models.GameUser(store, user),
                partnerCharacter = partnerUnit,
                guild = guild == null ? null : SocialHandlers.Guild(guild),
                arenaStatus = QuestHandlers.ArenaStatus(store, user),
                existsNewUserIcon = viewer == user && store.Master.UserIcons.Any(i => !i.Special && !user.IconsSeen.Contains(i.Id)),
                existsNewSpecialUserIcon = viewer == user && store.Master.UserIcons.Any(i => i.Special && !user.IconsSeen.Contains(i.Id))
            };
        }

        private static IEnumerable<object> Icons(ApiContext c, bool special)
        {
            foreach (var icon in c.Store.Master.UserIcons.Where(i => i.Special == special))
            {
                var isNew = !c.User.IconsSeen.Contains(icon.Id);
                var isAvatar = c.User.Icon == icon.ResourceId;
                if (special)
                {
                    yield return new HavingSpecialUserIcon
                    {
                        specialUserIcon = new SpecialUserIcon
                        {
                            id = icon.Id, resourceId = icon.ResourceId,
                            effect = new SpecialUserIconEffect { id = icon.Id, parameteryType = icon.EffectParameter, amount = icon.EffectAmount }
                        },
                        isNew = isNew, isAvatar = isAvatar
                    };
                }
                else
                {
                    yield return new HavingUserIcon
                    {
                        userIcon = new UserIcon { id = icon.Id, resourceId = icon.ResourceId }, isNew = isNew, isAvatar = isAvatar
                    };
                }
            }
        }

        private static IEnumerable<object> SeeIcons(ApiContext c, bool special)
        {
            foreach (var icon in c.Store.Master.UserIcons.Where(i => i.Special == special)) c.User.IconsSeen.Add(icon.Id);
            return null;
        }

        private static IEnumerable<object> Expand(ApiContext c, bool characters)
        {
            var step = c.Store.Master.Expansion.Step;
            var before = characters ? c.User.CharacterCapacity : c.User.EquipmentCapacity;
            if (c.User.FreeGem < c.Store.Master.Expansion.GemCost)
            {
                // The result carries the refusal, as ExpansionResult has room for it.
                return One(new ExpansionResult
                {
                    previousCapacity = (uint) before, capacity = (uint) before, isSuccess = false,
                    error = Models.Error(412, "not enough gems")
                });
            }
            c.Store.SpendGem(c.User, c.Store.Master.Expansion.GemCost);
            if (characters) c.User.CharacterCapacity += step;
            else c.User.EquipmentCapacity += step;
            return One(new ExpansionResult { previousCapacity = (uint) before, capacity = (uint) (before + step), isSuccess = true });
        }

        /// <summary>
        /// The glossary holds the places the chapters are named for, open from the start; its
        /// entries carry no text or voice of their own beyond the name.
        /// </summary>
        private static App.Models.Word Word(UserState user, ChapterMaster chapter)
        {
            long seenAt;
            user.WordsSeen.TryGetValue(chapter.Id, out seenAt);
            return new App.Models.Word
            {
                ID = (uint) chapter.Id, name = chapter.Name, yomi = chapter.Name, description = string.Empty, imageResourceID = string.Empty,
                releasedAt = (uint) user.CreatedAt, seenAt = (uint) seenAt,
                // A word has four voice slots; an empty one has no voice.
                voiceResourceIDs = { string.Empty, string.Empty, string.Empty, string.Empty }
            };
        }

        private static AnnounceMaster FindAnnounce(ApiContext c, int id)
        {
            var announce = c.Store.Master.Announces.FirstOrDefault(a => a.Id == id);
            if (announce == null) throw ApiError.NotFound("no announce " + id);
            return announce;
        }

        /// <summary>
        /// The announcements begun and running (or, past, those ended), the newest first.
        /// </summary>
        private static IEnumerable<AnnounceInfo> AnnounceInfos(ApiContext c, bool past)
        {
            var now = Store.Now;
            return c.Store.Master.Announces.Where(a => a.Start <= now && (a.End != 0 && a.End <= now) == past).OrderByDescending(a => a.Start).Select(a => new AnnounceInfo
            {
                announceID = (uint) a.Id, startDate = a.Start, announceTitle = a.Title, isNew = !c.User.SeenAnnounces.Contains(a.Id)
            });
        }

        private static App.Models.Announce AnnounceIndex(ApiContext c)
        {
            var announce = new App.Models.Announce();
            announce.announceInfo.AddRange(AnnounceInfos(c, false));
            return announce;
        }

        private static AnnounceList AnnounceList(ApiContext c)
        {
            var list = new AnnounceList();
            list.announceInfo.AddRange(AnnounceInfos(c, true));
            return list;
        }

        /// <summary>
        /// One bonus a UTC day; the day count runs through the master's rewards and starts over.
        /// </summary>
        private static IEnumerable<object> OpenLoginBonus(ApiContext c)
        {
            var master = c.Store.Master.LoginBonus;
            var today = Store.Now / 86400;
            if (master == null || master.Rewards.Count == 0 || c.User.LastLoginBonusDay == today)
            {
                return One(new HavingLoginBonusResult { isExist = false });
            }
            c.User.LastLoginBonusDay = today;
            c.User.LoginDays++;
            c.User.Count("login");
            var dayCount = (c.User.LoginDays - 1) % master.Rewards.Count + 1;
            var reward = master.Rewards.First(r => r.Day == dayCount);
            // The day's reward goes to the present box.
            c.User.Presents.Add(new PresentEntry
            {
                Id = c.Store.NextId(), Text = "Login bonus day " + dayCount, Type = reward.Type, MasterId = reward.Id,
                Count = reward.Amount, CreatedAt = Store.Now
            });

            var loginBonus = new LoginBonus { loginBonusID = (uint) master.Id, isLoop = true, titleResourceID = "login_bonus_" + master.Id };
            loginBonus.loginBonusRewards.AddRange(master.Rewards.Select(r => LoginBonusReward(c.Store, master, r)));
            var having = new HavingLoginBonus
            {
                dayCount = (uint) dayCount,
                isMaxDay = dayCount == master.Rewards.Count,
                // The master holds one sheet: no other bonus waits to be opened after this one.
                existsNextLoginBonus = false,
                loginBonus = loginBonus,
                thisHavingLoginBonusReward = new HavingLoginBonusReward { loginBonusID = (uint) master.Id, dayCount = (uint) dayCount }
            };
            for (var day = 1; day <= dayCount; day++)
            {
                having.havingLoginBonusRewards.Add(new HavingLoginBonusReward { loginBonusID = (uint) master.Id, dayCount = (uint) day });
            }
            return One(new HavingLoginBonusResult { isExist = true, havingLoginBonus = having });
        }

        private static LoginBonusReward LoginBonusReward(Store store, LoginBonusMaster master, LoginBonusRewardMaster reward)
        {
            var result = new LoginBonusReward
            {
                loginBonusRewardID = (uint) (master.Id * 100 + reward.Day),
                loginBonusID = (uint) master.Id,
                count = (uint) reward.Amount,
                day = (uint) reward.Day
            };
            switch (reward.Type)
            {
                case "character":
                    result.type = App.Models.LoginBonusReward.ItemType.CHARACTER;
                    result.character = new ListableCharacter { id = reward.Id, @group = Models.Group(store.Master.Character(reward.Id)) };
                    break;
                case "equipment":
                    result.type = App.Models.LoginBonusReward.ItemType.EQUIPMENT;
                    result.equipment = Models.EquipmentMaster(store.Master.Equipment(reward.Id));
                    break;
                case "item":
                    result.type = App.Models.LoginBonusReward.ItemType.ITEM;
                    result.item = Models.Item(store.Master.Item(reward.Id));
                    break;
                default:
                    throw new InvalidOperationException("login bonus reward type " + reward.Type);
            }
            return result;
        }

        public static App.Models.NotificationSummary Summary(Store store, UserState user)
        {
            return new App.Models.NotificationSummary
            {
                receivablePresent = user.Presents.Count > 0,
                unReadChat = SocialHandlers.HasUnreadChat(store, user),
                achievedButNoRewardReceiveNotBeginner = MissionHandlers.Receivable(store, user).Any(m => m.Kind != "beginner"),
                achievedButNoRewardReceiveBeginner = MissionHandlers.Receivable(store, user).Any(m => m.Kind == "beginner"),
                friendRequestIsComming = SocialHandlers.IncomingRequestsOf(store, user).Any(),
                eventInSession = EventHandlers.InProgress(store).Any(),
                hasNewEpisode = false
            };
        }

        private static Mypage MyPage(ApiContext c)
        {
            var partner = c.User.Units.FirstOrDefault(u => u.Id == c.User.PartnerUnitId) ?? c.User.Units.FirstOrDefault();
            var character = partner == null ? null : c.Store.Master.Character(partner.CharacterId);
            return new Mypage
            {
                mypageCharacter = new MypageCharacter
                {
                    characterGroupID = character == null ? 0u : (uint) character.GroupId,
                    resourceID = character == null ? string.Empty : character.ResourceId
                },
                notificationSummary = Summary(c.Store, c.User),
                gameUser = Models.GameUser(c.Store, c.User),
                beginnerMissionCanReceiveReward = MissionHandlers.Receivable(c.Store, c.User).Any(m => m.Kind == "beginner"),
                isBeginnerMissionOpen = c.Store.Master.Missions.Any(m => m.Kind == "beginner" && !c.User.MissionsReceived.Contains(m.Id)),
                hasNewDistribution = MissionHandlers.NewDistributions(c.Store, c.User).Any()
            };
        }

        /// <summary>
        /// The partner speaks one line that names the user and what waits for them.
        /// </summary>
        private static IEnumerable<object> Messages(ApiContext c)
        {
            var partner = c.User.Units.FirstOrDefault(u => u.Id == c.User.PartnerUnitId);
            if (partner == null || c.User.MessagesRead.Contains(MessageGroupId(c.User))) return null;
            var character = c.Store.Master.Character(partner.CharacterId);
            // No story text: the count of presents waiting, or the user's name.
            var text = c.User.Presents.Count > 0 ? c.User.Presents.Count.ToString() : c.User.Name;
            var messages = new Messages { id = 1 };
            messages.messages.Add(new CharacterMessage { content = text, characterName = character.Name, characterResourceIDCenter = character.ResourceId });
            return One(new MyPageMessages { id = MessageGroupId(c.User), from = 0, to = 0, messages = messages });
        }

        /// <summary>
        /// A new rank or a change in the presents waiting is a new group, shown again.
        /// </summary>
        private static uint MessageGroupId(UserState user)
        {
            return (uint) (user.Rank * 1000 + Math.Min(999, user.Presents.Count));
        }
    }
}
