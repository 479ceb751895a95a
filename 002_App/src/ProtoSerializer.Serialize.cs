/*
 * Hands a value and a protobuf-net ProtoWriter to a Write overload chosen by an integer key,
 * casting the value to the model type that key stands for. The only member shown overrides
 * TypeModel's protected Serialize, so this class acts as the TypeModel that protobuf-net calls
 * when it writes. Control goes from that caller into one switch over keys 0 through 365. Each case
 * does one cast and one Write call, then leaves the switch, and nothing is read or kept between
 * calls. The key alone picks the cast, not the value, so the output is right only when the caller
 * passes a key that matches the value's type.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;
using App.Models;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Takes the key and the value and passes both, with the writer unchanged, to one Write
    /// overload or to none. The method returns nothing and does no checks of its own, so any
    /// exception from a Write overload reaches the caller unchanged. A key that does not match the
    /// value fails at the cast, before any Write call, so this method writes nothing for that
    /// value. Example: key 2 with an Achievement runs Write(Achievement, dest), while key 2 with an
    /// object that is not an Achievement throws InvalidCastException at the cast.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // The switch has no default branch. A key below 0 or above 365, such as -1 or 366, matches
        // no case, so the method returns without writing anything and without raising an error.
        // The caller cannot tell this apart, from this method alone, from a value that wrote no
        // fields. The 366 case labels cover every integer from 0 to 365 with no gap, so any key in
        // that range reaches exactly one cast and, if the cast succeeds, exactly one Write call.
        switch (key)
        {
            // Key 0 is the lowest key handled. Case labels are plain integer constants, so
            // changing a label to an unused number still compiles. After such a change, a caller
            // that passes the old number reaches a different type or none, and nothing here
            // reports it.
            case 0:
                // C# picks the Write overload at compile time from the type named in this cast,
                // never from the value's runtime type. So if the cast type is a class, an instance
                // of a derived class passes the cast and still goes to this same overload. A null
                // value also passes a cast to a reference type and reaches Write as null. If the
                // cast type is a value type, a null value throws NullReferenceException here
                // instead.
                Write((AbandonGuildEntryResult)value, dest);
                // Every case ends with break because C# does not let one non-empty switch section
                // run on into the next. Leaving it out is a compile error, so it cannot silently
                // cause a second Write call for the same value.
                break;
            case 1:
                Write((AbandonScoutResult)value, dest);
                break;
            case 2:
                // Key 2 names the outer Achievement type, and the type nested in it has its own
                // key, 3, just below. To have this switch route them, the outer object and the
                // nested value must each be passed with its own key.
                Write((Achievement)value, dest);
                break;
            case 3:
                // Achievement.Status is reached only through key 3. If Status is a value type,
                // this cast unboxes the object, so a null value throws NullReferenceException
                // before Write is called. Passing a Status with key 2 sends it to the Achievement
                // cast instead of here.
                Write((Achievement.Status)value, dest);
                break;
            case 4:
                Write((AdmissionCondition)value, dest);
                break;
            case 5:
                Write((AdmissionConsume)value, dest);
                break;
            case 6:
                Write((Advertising)value, dest);
                break;
            case 7:
                Write((AllAbandonGuildEntryResult)value, dest);
                break;
            case 8:
                Write((AllAbandonScoutResult)value, dest);
                break;
            case 9:
                Write((AllRefusedScoutResult)value, dest);
                break;
            case 10:
                Write((AllRefuseGuildEntryResult)value, dest);
                break;
            case 11:
                Write((Announce)value, dest);
                break;
            case 12:
                Write((AnnounceBannerInfo)value, dest);
                break;
            case 13:
                // Key 13 selects AnnounceBannerInfo.Kind and key 12 selects AnnounceBannerInfo.
                // The names share a prefix, but they are separate types, so an AnnounceBannerInfo
                // passed with key 13 gets this cast. That cast succeeds only if the object really
                // is a Kind.
                Write((AnnounceBannerInfo.Kind)value, dest);
                break;
            case 14:
                Write((AnnounceDetail)value, dest);
                break;
            case 15:
                Write((AnnounceInfo)value, dest);
                break;
            case 16:
                Write((AnnounceList)value, dest);
                break;
            // Key 17 sits between AnnounceList at 16 and ApproveGuildEntryResult at 18. The labels
            // run without gaps, so putting a new type in the middle while keeping them gapless
            // means moving every later label. Any caller that passes the old numbers would then
            // reach the wrong cast.
            case 17:
                Write((AP)value, dest);
                break;
            case 18:
                Write((ApproveGuildEntryResult)value, dest);
                break;
            case 19:
                Write((ApproveScoutResult)value, dest);
                break;
            case 20:
                // Trace: a caller that holds an Arena and passes key 20 reaches this cast, which
                // succeeds. Write(Arena, dest) then runs, and break sends control to the end of
                // the method. With key 21, the same object would be cast to ArenaClass instead,
                // which succeeds only if the object is an ArenaClass.
                Write((Arena)value, dest);
                break;
            case 21:
                Write((ArenaClass)value, dest);
                break;
            case 22:
                Write((ArenaClass.Reward)value, dest);
                break;
            case 23:
                Write((ArenaListItem)value, dest);
                break;
            case 24:
                Write((ArenaMasterReward)value, dest);
                break;
            case 25:
                Write((ArenaRank)value, dest);
                break;
            case 26:
                Write((ArenaRankingBonus)value, dest);
                break;
            case 27:
                Write((ArenaRankingList)value, dest);
                break;
            case 28:
                Write((ArenaReward)value, dest);
                break;
            case 29:
                Write((ArenaReward.Content)value, dest);
                break;
            case 30:
                Write((ArenaStatus)value, dest);
                break;
            case 31:
                Write((ArenaStatus.GameStatus)value, dest);
                break;
            case 32:
                Write((AuthParameter)value, dest);
                break;
            case 33:
                Write((AuthUser)value, dest);
                break;
            case 34:
                Write((Badge)value, dest);
                break;
            case 35:
                Write((Battle)value, dest);
                break;
            case 36:
                Write((BattleCharacter)value, dest);
                break;
            case 37:
                Write((BattleFormation)value, dest);
                break;
            case 38:
                Write((BattleParty)value, dest);
                break;
            case 39:
                Write((BattleStatistics)value, dest);
                break;
            case 40:
                Write((BeginBattleParameter)value, dest);
                break;
            case 41:
                Write((BeginBattleResult)value, dest);
                break;
            case 42:
                // BeginBattleResult.Difficulty at key 42 follows BeginBattleResult at key 41, the
                // same outer-then-nested pattern used throughout. A value of the nested type has
                // to be passed with key 42 for this switch to send it to its own overload.
                Write((BeginBattleResult.Difficulty)value, dest);
                break;
            case 43:
                Write((BeginBoutParameter)value, dest);
                break;
            case 44:
                Write((BeginBoutResult)value, dest);
                break;
            case 45:
                Write((BeginMatchParameter)value, dest);
                break;
            case 46:
                Write((BeginMatchResult)value, dest);
                break;
            case 47:
                Write((BoughtContent)value, dest);
                break;
            case 48:
                Write((BP)value, dest);
                break;
            case 49:
                Write((BPRecoverParameter)value, dest);
                break;
            case 50:
                Write((BreakLimitCharacterParameter)value, dest);
                break;
            case 51:
                Write((BreakLimitCharacterResult)value, dest);
                break;
            case 52:
                Write((BreakLimitGold)value, dest);
                break;
            case 53:
                Write((BreakLimitItem)value, dest);
                break;
            case 54:
                Write((BreakLimitItems)value, dest);
                break;
            case 55:
                Write((BreakLimitMaterials)value, dest);
                break;
            case 56:
                Write((ChallengeLimit)value, dest);
                break;
            case 57:
                Write((ChangeGuildResult)value, dest);
                break;
            case 58:
                Write((Chapter)value, dest);
                break;
            case 59:
                Write((Chapter.QuestList)value, dest);
                break;
            case 60:
                Write((Character)value, dest);
                break;
            case 61:
                Write((CharacterAcquisition)value, dest);
                break;
            case 62:
                Write((CharacterEpisode)value, dest);
                break;
            case 63:
                Write((CharacterEpisode.Kind)value, dest);
                break;
            case 64:
                Write((CharacterEpisodeReadResult)value, dest);
                break;
            case 65:
                Write((CharacterFlavor)value, dest);
                break;
            case 66:
                Write((CharacterGetParameter)value, dest);
                break;
            case 67:
                Write((CharacterGetParameter.CharacterFilterType)value, dest);
                break;
            case 68:
                Write((CharacterGroupMaster)value, dest);
                break;
            case 69:
                Write((CharacterGroupMaster.Element)value, dest);
                break;
            case 70:
                Write((CharacterGroupMaster.MaterialType)value, dest);
                break;
            case 71:
                Write((CharacterGroupMaster.UnitType)value, dest);
                break;
            case 72:
                Write((CharacterLibraryContent)value, dest);
                break;
            case 73:
                Write((CharacterMessage)value, dest);
                break;
            case 74:
                Write((CharacterScenario)value, dest);
                break;
            case 75:
                Write((CharacterSeeParameter)value, dest);
                break;
            case 76:
                Write((CharacterStatus)value, dest);
                break;
            case 77:
                Write((CharacterStatusMaster)value, dest);
                break;
            case 78:
                Write((CharacterVoicePattern)value, dest);
                break;
            case 79:
                Write((ChatGuildGetRequestParameter)value, dest);
                break;
            case 80:
                Write((ChatGuildMessage)value, dest);
                break;
            case 81:
                Write((ChatGuildPostRequestParameter)value, dest);
                break;
            case 82:
                Write((ChatIndexMessage)value, dest);
                break;
            case 83:
                Write((ChatPersonalGetRequestParameter)value, dest);
                break;
            case 84:
                Write((ChatPersonalMessage)value, dest);
                break;
            case 85:
                Write((ChatPersonalPostRequestParameter)value, dest);
                break;
            case 86:
                Write((ChatPersonalRoomID)value, dest);
                break;
            case 87:
                Write((ChatPostResult)value, dest);
                break;
            case 88:
                Write((CheckSalesItemResult)value, dest);
                break;
            case 89:
                Write((CommunicationMessage)value, dest);
                break;
            case 90:
                Write((CommunicationMessages)value, dest);
                break;
            case 91:
                Write((ConfirmGooglePlayPaymentParameter)value, dest);
                break;
            case 92:
                Write((ConfirmGooglePlayPaymentResult)value, dest);
                break;
            case 93:
                Write((ContinueResult)value, dest);
                break;
            case 94:
                Write((CreateDataLinkCredentialResult)value, dest);
                break;
            case 95:
                Write((CreateGuildRequestParameter)value, dest);
                break;
            case 96:
                Write((CreateGuildResult)value, dest);
                break;
            case 97:
                Write((Currency)value, dest);
                break;
            case 98:
                Write((CurrencyIssue)value, dest);
                break;
            case 99:
                Write((CurrencyMaster)value, dest);
                break;
            case 100:
                Write((CurrencyWallet)value, dest);
                break;
            case 101:
                Write((DataLinkCredential)value, dest);
                break;
            case 102:
                Write((DataLinkRequestParameter)value, dest);
                break;
            case 103:
                Write((DataLinkResult)value, dest);
                break;
            case 104:
                Write((DeleteGuildMemberResult)value, dest);
                break;
            case 105:
                Write((DeleteGuildResult)value, dest);
                break;
            case 106:
                Write((DropableItem)value, dest);
                break;
            case 107:
                Write((DropItem)value, dest);
                break;
            case 108:
                Write((Effect)value, dest);
                break;
            case 109:
                Write((Effect.ParameterType)value, dest);
                break;
            case 110:
                Write((EndBattleParameter)value, dest);
                break;
            case 111:
                Write((EndBattleResult)value, dest);
                break;
            case 112:
                Write((EndBattleResult.NoticeType)value, dest);
                break;
            case 113:
                Write((EndMatchResult)value, dest);
                break;
            case 114:
                Write((Enemy)value, dest);
                break;
            case 115:
                Write((EnhancementEquipmentResult)value, dest);
                break;
            case 116:
                Write((EnhancementExperience)value, dest);
                break;
            case 117:
                Write((EnhancementGoldTable)value, dest);
                break;
            case 118:
                Write((EnhancementUnitParameter)value, dest);
                break;
            case 119:
                Write((EnhancementUnitResult)value, dest);
                break;
            case 120:
                Write((EntryGameUser)value, dest);
                break;
            case 121:
                Write((EntryGameUserList)value, dest);
                break;
            case 122:
                Write((EntryGuild)value, dest);
                break;
            case 123:
                Write((EntryGuildList)value, dest);
                break;
            case 124:
                Write((EpisodeReward)value, dest);
                break;
            case 125:
                Write((EquipLockParameter)value, dest);
                break;
            case 126:
                Write((Equipment)value, dest);
                break;
            case 127:
                Write((EquipmentAttachDetachParameter)value, dest);
                break;
            case 128:
                Write((EquipmentDrop)value, dest);
                break;
            case 129:
                Write((EquipmentEnhanceParameter)value, dest);
                break;
            case 130:
                Write((EquipmentExperience)value, dest);
                break;
            case 131:
                Write((EquipmentExperienceValue)value, dest);
                break;
            case 132:
                Write((EquipmentGroupMaster)value, dest);
                break;
            case 133:
                Write((EquipmentGroupMaster.equipmentSiteType)value, dest);
                break;
            case 134:
                Write((EquipmentLevelThreshold)value, dest);
                break;
            case 135:
                Write((EquipmentLibraryContent)value, dest);
                break;
            case 136:
                Write((EquipmentMaster)value, dest);
                break;
            case 137:
                Write((EquipmentMaterialEnhancementExperience)value, dest);
                break;
            case 138:
                Write((EquipmentMaterialEnhancementGoldTable)value, dest);
                break;
            case 139:
                Write((EquipmentSale)value, dest);
                break;
            case 140:
                Write((EquipmentSaleItem)value, dest);
                break;
            case 141:
                Write((EquipmentSaleResponseItem)value, dest);
                break;
            case 142:
                Write((EquipmentSeeParameter)value, dest);
                break;
            case 143:
                Write((EquipmentSellParameter)value, dest);
                break;
            case 144:
                // Error is written with its full namespace, so the cast binds to the type in
                // App.Models whatever other type named Error the using directives or the global
                // namespace may bring into scope. Shortening it to Error would make the compiler
                // resolve the name again from those directives.
                Write((App.Models.Error)value, dest);
                break;
            case 145:
                Write((Ether)value, dest);
                break;
            case 146:
                Write((Event)value, dest);
                break;
            case 147:
                Write((EventEpisode)value, dest);
                break;
            case 148:
                Write((EventLimitedQuest)value, dest);
                break;
            case 149:
                Write((EventLimitedQuest.EventPeriod)value, dest);
                break;
            case 150:
                Write((EventLimitedQuestItem)value, dest);
                break;
            case 151:
                Write((EventLimitedQuestOpenQuest)value, dest);
                break;
            case 152:
                Write((EventMissionList)value, dest);
                break;
            case 153:
                Write((EventNotification)value, dest);
                break;
            case 154:
                Write((EventOpenInfo)value, dest);
                break;
            case 155:
                Write((EventOpenList)value, dest);
                break;
            case 156:
                Write((EventScenario)value, dest);
                break;
            case 157:
                Write((EvolutionGold)value, dest);
                break;
            case 158:
                Write((EvolutionMaterial)value, dest);
                break;
            case 159:
                Write((EvolutionUnitResult)value, dest);
                break;
            case 160:
                Write((Example)value, dest);
                break;
            case 161:
                Write((ExpansionResult)value, dest);
                break;
            case 162:
                Write((Formation)value, dest);
                break;
            case 163:
                Write((FreeCurrency)value, dest);
                break;
            case 164:
                Write((FreeCurrencyMaster)value, dest);
                break;
            case 165:
                Write((Friend)value, dest);
                break;
            case 166:
                Write((FriendApplicant)value, dest);
                break;
            case 167:
                Write((FriendApplicantListItem)value, dest);
                break;
            case 168:
                Write((FriendApplicantListResult)value, dest);
                break;
            case 169:
                Write((FriendApplicantResult)value, dest);
                break;
            case 170:
                Write((FriendDeleteParameter)value, dest);
                break;
            case 171:
                Write((FriendDeleteResult)value, dest);
                break;
            case 172:
                Write((FriendGreetingParameter)value, dest);
                break;
            case 173:
                Write((FriendGreetingReceiveParameter)value, dest);
                break;
            case 174:
                Write((FriendInfo)value, dest);
                break;
            case 175:
                Write((FriendList)value, dest);
                break;
            case 176:
                Write((FriendListItem)value, dest);
                break;
            case 177:
                Write((FriendRequestApproveParameter)value, dest);
                break;
            case 178:
                Write((FriendRequestApproveResult)value, dest);
                break;
            case 179:
                Write((FriendRequestDeleteParameter)value, dest);
                break;
            case 180:
                Write((FriendRequestDeleteResult)value, dest);
                break;
            case 181:
                Write((FriendRequestParameter)value, dest);
                break;
            case 182:
                Write((FriendRequestSendResult)value, dest);
                break;
            case 183:
                Write((FriendSearchInfo)value, dest);
                break;
            case 184:
                Write((FriendSearchParameter)value, dest);
                break;
            case 185:
                Write((FriendSearchResult)value, dest);
                break;
            case 186:
                Write((Gacha)value, dest);
                break;
            case 187:
                Write((GachaCategory)value, dest);
                break;
            case 188:
                Write((GachaCategory.GachaKind)value, dest);
                break;
            case 189:
                Write((GachaCost)value, dest);
                break;
            case 190:
                Write((GachaCost.CostKind)value, dest);
                break;
            case 191:
                Write((GachaReceivedContent)value, dest);
                break;
            case 192:
                Write((GachaResult)value, dest);
                break;
            case 193:
                // GachaResult.GachaKind at key 193 and GachaCategory.GachaKind at key 188 share a
                // short name, but each is nested in a different outer type. Each therefore has its
                // own key and its own cast target. The key, not the short name, decides which
                // overload runs.
                Write((GachaResult.GachaKind)value, dest);
                break;
            case 194:
                Write((GachaResult.GachaTimesType)value, dest);
                break;
            case 195:
                Write((GameUser)value, dest);
                break;
            case 196:
                Write((GetProgressResult)value, dest);
                break;
            case 197:
                Write((Gold)value, dest);
                break;
            case 198:
                Write((GreetingResult)value, dest);
                break;
            case 199:
                Write((GreetingStatus)value, dest);
                break;
            case 200:
                Write((Guild)value, dest);
                break;
            case 201:
                // Guild's two nested types take keys 201 and 202, right after Guild at 200. Each
                // needs its own key because this method routes by key alone and never looks at the
                // runtime type.
                Write((Guild.ActivityTime)value, dest);
                break;
            case 202:
                Write((Guild.PlayStyle)value, dest);
                break;
            case 203:
                Write((GuildHistory)value, dest);
                break;
            case 204:
                Write((GuildHistoryList)value, dest);
                break;
            case 205:
                Write((GuildIcon)value, dest);
                break;
            case 206:
                Write((GuildIcon.IconType)value, dest);
                break;
            case 207:
                Write((GuildIconList)value, dest);
                break;
            case 208:
                Write((GuildMember)value, dest);
                break;
            case 209:
                Write((HavingLoginBonus)value, dest);
                break;
            case 210:
                Write((HavingLoginBonusResult)value, dest);
                break;
            case 211:
                Write((HavingLoginBonusReward)value, dest);
                break;
            case 212:
                Write((HavingMypageScenarioResult)value, dest);
                break;
            case 213:
                Write((HavingSpecialUserIcon)value, dest);
                break;
            case 214:
                Write((HavingUserIcon)value, dest);
                break;
            case 215:
                Write((Level)value, dest);
                break;
            case 216:
                Write((LevelTable)value, dest);
                break;
            case 217:
                Write((LevelThreshold)value, dest);
                break;
            case 218:
                Write((LimitedQuest)value, dest);
                break;
            case 219:
                Write((LimitedQuest.CardStatus)value, dest);
                break;
            case 220:
                Write((ListableChapter)value, dest);
                break;
            case 221:
                Write((ListableChapter.AchievementRate)value, dest);
                break;
            case 222:
                Write((ListableChapter.ClearStatus)value, dest);
                break;
            case 223:
                Write((ListableChapter.Location)value, dest);
                break;
            case 224:
                Write((ListableCharacter)value, dest);
                break;
            case 225:
                Write((ListableCharacterStatus)value, dest);
                break;
            case 226:
                Write((ListableGuild)value, dest);
                break;
            case 227:
                Write((ListableHavingItem)value, dest);
                break;
            case 228:
                Write((ListableItem)value, dest);
                break;
            case 229:
                Write((ListableItem.ItemCategory)value, dest);
                break;
            case 230:
                Write((ListableItemDrop)value, dest);
                break;
            case 231:
                Write((ListableMatch)value, dest);
                break;
            case 232:
                Write((ListableSupportUserCandidate)value, dest);
                break;
            case 233:
                Write((ListableUnit)value, dest);
                break;
            case 234:
                Write((ListableUnitDrop)value, dest);
                break;
            case 235:
                Write((ListableWorld)value, dest);
                break;
            case 236:
                Write((LoginBonus)value, dest);
                break;
            case 237:
                Write((LoginBonusReward)value, dest);
                break;
            case 238:
                Write((LoginBonusReward.ItemType)value, dest);
                break;
            case 239:
                Write((MainEffectMaster)value, dest);
                break;
            case 240:
                Write((MainEpisode)value, dest);
                break;
            case 241:
                Write((MainScenario)value, dest);
                break;
            case 242:
                Write((Mana)value, dest);
                break;
            case 243:
                Write((Mana.ManaType)value, dest);
                break;
            case 244:
                Write((MatchPlayer)value, dest);
                break;
            case 245:
                Write((Messages)value, dest);
                break;
            case 246:
                Write((Mission)value, dest);
                break;
            case 247:
                Write((MissionList)value, dest);
                break;
            case 248:
                Write((MissionMaster)value, dest);
                break;
            case 249:
                Write((MissionReceiveRewardParameter)value, dest);
                break;
            case 250:
                Write((MissionReward)value, dest);
                break;
            case 251:
                Write((MissionReward.ContentType)value, dest);
                break;
            case 252:
                Write((Mypage)value, dest);
                break;
            case 253:
                Write((MypageBanner)value, dest);
                break;
            case 254:
                Write((MypageCharacter)value, dest);
                break;
            case 255:
                Write((MypageCharacterVoice)value, dest);
                break;
            case 256:
                Write((MyPageMessages)value, dest);
                break;
            case 257:
                Write((MypageScenario)value, dest);
                break;
            case 258:
                Write((NewCharacter)value, dest);
                break;
            case 259:
                Write((NewEpisode)value, dest);
                break;
            case 260:
                Write((NewOpenCharacterEpisode)value, dest);
                break;
            case 261:
                Write((NotificationSummary)value, dest);
                break;
            case 262:
                Write((OpenTimeLimit)value, dest);
                break;
            case 263:
                Write((OpenTimeLimit.KeyType)value, dest);
                break;
            case 264:
                Write((Party)value, dest);
                break;
            case 265:
                Write((PartyUpdateParameter)value, dest);
                break;
            case 266:
                Write((PersonGroupMaster)value, dest);
                break;
            case 267:
                Write((PickupEquipment)value, dest);
                break;
            case 268:
                Write((PickupEquipmentGroup)value, dest);
                break;
            case 269:
                Write((PickupUnit)value, dest);
                break;
            case 270:
                Write((Post)value, dest);
                break;
            case 271:
                Write((Post.PostType)value, dest);
                break;
            case 272:
                Write((PostUserNameParameter)value, dest);
                break;
            case 273:
                Write((Present)value, dest);
                break;
            case 274:
                Write((PresentContent)value, dest);
                break;
            case 275:
                Write((PresentContent.PresentType)value, dest);
                break;
            case 276:
                Write((PresentLog)value, dest);
                break;
            case 277:
                Write((Pricing)value, dest);
                break;
            case 278:
                Write((Pricing.PaidType)value, dest);
                break;
            case 279:
                Write((Quest)value, dest);
                break;
            case 280:
                Write((QuestBattle)value, dest);
                break;
            case 281:
                Write((QuestEpisode)value, dest);
                break;
            case 282:
                Write((QuestEpisodeProgressParameter)value, dest);
                break;
            case 283:
                Write((QuestEpisodeProgressParameter.EpisodeProgressType)value, dest);
                break;
            case 284:
                Write((QuestEpisodeProgressResult)value, dest);
                break;
            case 285:
                Write((QuestMana)value, dest);
                break;
            case 286:
                // QuestMana.ManaType at key 286 and Mana.ManaType at key 243 are different nested
                // types with the same short name. Key 243 leads to the cast and Write overload for
                // Mana.ManaType, and key 286 leads here. Swapping the two keys at the caller sends
                // each value to the other cast.
                Write((QuestMana.ManaType)value, dest);
                break;
            case 287:
                Write((ReceiveAppStorePaymentParameter)value, dest);
                break;
            case 288:
                Write((ReceivedContentCharacter)value, dest);
                break;
            case 289:
                Write((ReceivedContentEquipment)value, dest);
                break;
            case 290:
                Write((ReceivedContentItem)value, dest);
                break;
            case 291:
                Write((ReceiveTorvatraGamesPaymentParameter)value, dest);
                break;
            case 292:
                Write((ReceivedPresent)value, dest);
                break;
            case 293:
                Write((ReceivedPresent.ReceivedPresentType)value, dest);
                break;
            case 294:
                Write((ReceiveGooglePlayPaymentParameter)value, dest);
                break;
            case 295:
                Write((ReceivePaymentResult)value, dest);
                break;
            case 296:
                Write((ReceivePresentParameter)value, dest);
                break;
            case 297:
                Write((ReceivePresentResult)value, dest);
                break;
            case 298:
                Write((RecommendUserListResult)value, dest);
                break;
            case 299:
                Write((RefusedScoutResult)value, dest);
                break;
            case 300:
                Write((RefuseGuildEntryResult)value, dest);
                break;
            case 301:
                Write((Relic)value, dest);
                break;
            case 302:
                Write((RequestGuildEntryParameter)value, dest);
                break;
            case 303:
                Write((RequestGuildEntryResult)value, dest);
                break;
            case 304:
                Write((RequestScoutParameter)value, dest);
                break;
            case 305:
                Write((Reward)value, dest);
                break;
            case 306:
                Write((SalesItem)value, dest);
                break;
            case 307:
                Write((SalesItem.ItemType)value, dest);
                break;
            case 308:
                Write((SalesItem.TransferType)value, dest);
                break;
            case 309:
                Write((SalesLimit)value, dest);
                break;
            case 310:
                Write((SalesLimit.ResetType)value, dest);
                break;
            case 311:
                Write((Scenario)value, dest);
                break;
            case 312:
                Write((ScoutedGameUser)value, dest);
                break;
            case 313:
                Write((ScoutedGameUserList)value, dest);
                break;
            case 314:
                Write((ScoutedGuild)value, dest);
                break;
            case 315:
                Write((ScoutedGuildList)value, dest);
                break;
            case 316:
                Write((ScoutGameUserResult)value, dest);
                break;
            case 317:
                Write((SearchGuild)value, dest);
                break;
            case 318:
                Write((SearchGuild.JoinStatus)value, dest);
                break;
            case 319:
                Write((SearchGuildList)value, dest);
                break;
            case 320:
                Write((SearchUserParameter)value, dest);
                break;
            case 321:
                Write((SelectableEquipment)value, dest);
                break;
            case 322:
                Write((SelectableItem)value, dest);
                break;
            case 323:
                Write((SelectableItemParameter)value, dest);
                break;
            case 324:
                // SelectableItemParameter.Type is looked up as a member of
                // SelectableItemParameter, so it names the type nested there and not System.Type.
                // This holds even though the using directive for System is in scope, because a
                // qualified name is resolved inside its left-hand type first.
                Write((SelectableItemParameter.Type)value, dest);
                break;
            case 325:
                Write((SelectableUnit)value, dest);
                break;
            case 326:
                Write((SelectionTicketContents)value, dest);
                break;
            case 327:
                Write((SelectionTicketDetail)value, dest);
                break;
            case 328:
                Write((SelectionTicketResult)value, dest);
                break;
            case 329:
                Write((SellCharacterParameter)value, dest);
                break;
            case 330:
                Write((SellCharacterResult)value, dest);
                break;
            case 331:
                Write((SellEquipmentResult)value, dest);
                break;
            case 332:
                Write((SellProfit)value, dest);
                break;
            case 333:
                Write((SellProfitItem)value, dest);
                break;
            case 334:
                Write((ShopBuyResult)value, dest);
                break;
            case 335:
                Write((ShowCase)value, dest);
                break;
            case 336:
                Write((SideScenario)value, dest);
                break;
            case 337:
                Write((Skill)value, dest);
                break;
            case 338:
                Write((SocketHost)value, dest);
                break;
            case 339:
                Write((SpecialUserIcon)value, dest);
                break;
            case 340:
                Write((SpecialUserIconEffect)value, dest);
                break;
            case 341:
                Write((StatusIntParameterMaster)value, dest);
                break;
            case 342:
                Write((StatusRateParameterMaster)value, dest);
                break;
            case 343:
                Write((SubCurrency)value, dest);
                break;
            case 344:
                Write((SubEffectMaster)value, dest);
                break;
            case 345:
                Write((SubTutorial)value, dest);
                break;
            case 346:
                Write((SubtutorialInfo)value, dest);
                break;
            case 347:
                Write((SupportUsageResult)value, dest);
                break;
            case 348:
                Write((Telop)value, dest);
                break;
            case 349:
                Write((Token)value, dest);
                break;
            case 350:
                Write((TransferEtherItemParameter)value, dest);
                break;
            case 351:
                Write((TransferEtherParameter)value, dest);
                break;
            case 352:
                Write((TransferRate)value, dest);
                break;
            case 353:
                Write((TransferResult)value, dest);
                break;
            case 354:
                // Tutorial is written with its full namespace, so the cast binds to the type in
                // App.Models rather than any other type named Tutorial that could be visible
                // through the using directives or the global namespace.
                Write((App.Models.Tutorial)value, dest);
                break;
            case 355:
                Write((Unit)value, dest);
                break;
            case 356:
                Write((UnitEquipment)value, dest);
                break;
            case 357:
                Write((UnitSlot)value, dest);
                break;
            case 358:
                Write((UpdateGuildResult)value, dest);
                break;
            case 359:
                Write((UpdateLockCharacterParameter)value, dest);
                break;
            case 360:
                Write((UpdateUserBirthParameter)value, dest);
                break;
            case 361:
                Write((UserCreateParameter)value, dest);
                break;
            case 362:
                Write((UserIcon)value, dest);
                break;
            case 363:
                Write((UserProfile)value, dest);
                break;
            case 364:
                Write((Wave)value, dest);
                break;
            // Key 365 is the highest key handled. Any key from 366 up skips every case and leaves
            // the method with nothing written. A type added after Word would need a new case
            // labelled 366 to be reachable at all.
            case 365:
                Write((Word)value, dest);
                // This last break is still needed, because C# rejects a switch section whose end
                // can be reached, even when it is the last section before the closing brace.
                break;
        }
    }
}
