/*
 * Deserializes protobuf payloads by mapping an integer type key to the reader for one model type.
 * The protobuf-net runtime calls this override of TypeModel.Deserialize with a key, an existing
 * object or null, and the ProtoReader for that object's data. The switch case for the key produces
 * the result. For most keys that means casting the object to the model type and calling the Read
 * overload the compiler picks for that static type. A few keys instead pass the uncast object to a
 * helper named after the key. Keys 0 to 365 are spread over three consecutive switch blocks, and
 * any other key yields null.
 */
using App.Models;

public sealed partial class ProtoSerializer:ProtoBuf.Meta.TypeModel{
/// <summary>
/// The returned object is what the caller should keep, since every case returns whatever its reader
/// returns; whether that is the same instance as value is up to the reader. The key and the runtime
/// type of value must agree, because a value of another type makes the cast in that case throw
/// InvalidCastException before anything is read from source.
/// </summary>
protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source)
{
// First block: keys 0 to 127. Every case returns, so a matched key never reaches the later blocks.
// A key with no case here leaves this switch without reading anything from source and moves on to
// the next block.
switch(key){
case 0:
// Worked case: key 0 casts value to AbandonGuildEntryResult and calls the Read overload taking
// that type. The overload is chosen by the cast's static type at compile time, so changing the
// cast in any case changes which reader runs for that key.
return Read((AbandonGuildEntryResult)value, source);
case 1:
return Read((AbandonScoutResult)value, source);
case 2:
return Read((Achievement)value, source);
case 3:
// Key 3 passes value to _3 with no cast at this call site, unlike the typed cases around it. The
// same holds for every case that calls an underscore-numbered method, such as 13, 42, 63 and 67,
// so the type check for those keys is not made here.
return _3(value, source);
case 4:
return Read((AdmissionCondition)value, source);
case 5:
return Read((AdmissionConsume)value, source);
case 6:
return Read((Advertising)value, source);
case 7:
return Read((AllAbandonGuildEntryResult)value, source);
case 8:
return Read((AllAbandonScoutResult)value, source);
case 9:
return Read((AllRefusedScoutResult)value, source);
case 10:
return Read((AllRefuseGuildEntryResult)value, source);
case 11:
return Read((Announce)value, source);
case 12:
return Read((AnnounceBannerInfo)value, source);
case 13:
return _13(value, source);
case 14:
return Read((AnnounceDetail)value, source);
case 15:
return Read((AnnounceInfo)value, source);
case 16:
return Read((AnnounceList)value, source);
case 17:
return Read((AP)value, source);
case 18:
return Read((ApproveGuildEntryResult)value, source);
case 19:
return Read((ApproveScoutResult)value, source);
case 20:
return Read((Arena)value, source);
case 21:
return Read((ArenaClass)value, source);
case 22:
// Nested types get keys of their own, apart from their enclosing type. ArenaClass is key 21 and
// ArenaClass.Reward is key 22, so each is read by a different overload. The same holds for
// ArenaReward.Content and ArenaStatus.GameStatus.
return Read((ArenaClass.Reward)value, source);
case 23:
return Read((ArenaListItem)value, source);
case 24:
return Read((ArenaMasterReward)value, source);
case 25:
return Read((ArenaRank)value, source);
case 26:
return Read((ArenaRankingBonus)value, source);
case 27:
return Read((ArenaRankingList)value, source);
case 28:
return Read((ArenaReward)value, source);
case 29:
return Read((ArenaReward.Content)value, source);
case 30:
return Read((ArenaStatus)value, source);
case 31:
return Read((ArenaStatus.GameStatus)value, source);
case 32:
return Read((AuthParameter)value, source);
case 33:
return Read((AuthUser)value, source);
case 34:
return Read((Badge)value, source);
case 35:
return Read((Battle)value, source);
case 36:
return Read((BattleCharacter)value, source);
case 37:
return Read((BattleFormation)value, source);
case 38:
return Read((BattleParty)value, source);
case 39:
return Read((BattleStatistics)value, source);
case 40:
return Read((BeginBattleParameter)value, source);
case 41:
return Read((BeginBattleResult)value, source);
case 42:
return _42(value, source);
case 43:
return Read((BeginBoutParameter)value, source);
case 44:
return Read((BeginBoutResult)value, source);
case 45:
return Read((BeginMatchParameter)value, source);
case 46:
return Read((BeginMatchResult)value, source);
case 47:
return Read((BoughtContent)value, source);
case 48:
return Read((BP)value, source);
case 49:
return Read((BPRecoverParameter)value, source);
case 50:
return Read((BreakLimitCharacterParameter)value, source);
case 51:
return Read((BreakLimitCharacterResult)value, source);
case 52:
return Read((BreakLimitGold)value, source);
case 53:
return Read((BreakLimitItem)value, source);
case 54:
return Read((BreakLimitItems)value, source);
case 55:
return Read((BreakLimitMaterials)value, source);
case 56:
return Read((ChallengeLimit)value, source);
case 57:
return Read((ChangeGuildResult)value, source);
case 58:
return Read((Chapter)value, source);
case 59:
// Chapter.QuestList has its own key, 59, next to Chapter at 58, so a question list read on its own
// goes straight to its overload rather than through the Chapter reader.
return Read((Chapter.QuestList)value, source);
case 60:
return Read((Character)value, source);
case 61:
return Read((CharacterAcquisition)value, source);
case 62:
return Read((CharacterEpisode)value, source);
case 63:
return _63(value, source);
case 64:
return Read((CharacterEpisodeReadResult)value, source);
case 65:
return Read((CharacterFlavor)value, source);
case 66:
return Read((CharacterGetParameter)value, source);
case 67:
return _67(value, source);
case 68:
return Read((CharacterGroupMaster)value, source);
case 69:
// Keys 69, 70 and 71 in a row all go to numbered helpers, between the typed cases for 68 and 72.
// Renumbering any of these would send data for one type to another type's reader.
return _69(value, source);
case 70:
return _70(value, source);
case 71:
return _71(value, source);
case 72:
return Read((CharacterLibraryContent)value, source);
case 73:
return Read((CharacterMessage)value, source);
case 74:
return Read((CharacterScenario)value, source);
case 75:
return Read((CharacterSeeParameter)value, source);
case 76:
return Read((CharacterStatus)value, source);
case 77:
return Read((CharacterStatusMaster)value, source);
case 78:
return Read((CharacterVoicePattern)value, source);
case 79:
return Read((ChatGuildGetRequestParameter)value, source);
case 80:
return Read((ChatGuildMessage)value, source);
case 81:
return Read((ChatGuildPostRequestParameter)value, source);
case 82:
return Read((ChatIndexMessage)value, source);
case 83:
return Read((ChatPersonalGetRequestParameter)value, source);
case 84:
return Read((ChatPersonalMessage)value, source);
case 85:
return Read((ChatPersonalPostRequestParameter)value, source);
case 86:
return Read((ChatPersonalRoomID)value, source);
case 87:
return Read((ChatPostResult)value, source);
case 88:
return Read((CheckSalesItemResult)value, source);
case 89:
return Read((CommunicationMessage)value, source);
case 90:
return Read((CommunicationMessages)value, source);
case 91:
return Read((ConfirmGooglePlayPaymentParameter)value, source);
case 92:
return Read((ConfirmGooglePlayPaymentResult)value, source);
case 93:
return Read((ContinueResult)value, source);
case 94:
return Read((CreateDataLinkCredentialResult)value, source);
case 95:
return Read((CreateGuildRequestParameter)value, source);
case 96:
return Read((CreateGuildResult)value, source);
case 97:
return Read((Currency)value, source);
case 98:
return Read((CurrencyIssue)value, source);
case 99:
return Read((CurrencyMaster)value, source);
case 100:
return Read((CurrencyWallet)value, source);
case 101:
return Read((DataLinkCredential)value, source);
case 102:
return Read((DataLinkRequestParameter)value, source);
case 103:
return Read((DataLinkResult)value, source);
case 104:
return Read((DeleteGuildMemberResult)value, source);
case 105:
return Read((DeleteGuildResult)value, source);
case 106:
return Read((DropableItem)value, source);
case 107:
return Read((DropItem)value, source);
case 108:
return Read((Effect)value, source);
case 109:
return _109(value, source);
case 110:
return Read((EndBattleParameter)value, source);
case 111:
return Read((EndBattleResult)value, source);
case 112:
return _112(value, source);
case 113:
return Read((EndMatchResult)value, source);
case 114:
return Read((Enemy)value, source);
case 115:
return Read((EnhancementEquipmentResult)value, source);
case 116:
return Read((EnhancementExperience)value, source);
case 117:
return Read((EnhancementGoldTable)value, source);
case 118:
return Read((EnhancementUnitParameter)value, source);
case 119:
return Read((EnhancementUnitResult)value, source);
case 120:
return Read((EntryGameUser)value, source);
case 121:
return Read((EntryGameUserList)value, source);
case 122:
return Read((EntryGuild)value, source);
case 123:
return Read((EntryGuildList)value, source);
case 124:
return Read((EpisodeReward)value, source);
case 125:
return Read((EquipLockParameter)value, source);
case 126:
return Read((Equipment)value, source);
// Key 127 is the last key this block handles; key 128 continues in the second block below.
case 127:
return Read((EquipmentAttachDetachParameter)value, source);
}
// Second block: keys 128 to 255. It is reached only when the first block found no match, for
// example key 128 or key 300. It too returns from every case it matches, and an unmatched key
// falls through to the third block.
switch(key){
case 128:
// Key 128 goes through the first switch unmatched, lands here, casts value to EquipmentDrop and
// reads it.
return Read((EquipmentDrop)value, source);
case 129:
return Read((EquipmentEnhanceParameter)value, source);
case 130:
return Read((EquipmentExperience)value, source);
case 131:
return Read((EquipmentExperienceValue)value, source);
case 132:
return Read((EquipmentGroupMaster)value, source);
case 133:
return _133(value, source);
case 134:
return Read((EquipmentLevelThreshold)value, source);
case 135:
return Read((EquipmentLibraryContent)value, source);
case 136:
return Read((EquipmentMaster)value, source);
case 137:
return Read((EquipmentMaterialEnhancementExperience)value, source);
case 138:
return Read((EquipmentMaterialEnhancementGoldTable)value, source);
case 139:
return Read((EquipmentSale)value, source);
case 140:
return Read((EquipmentSaleItem)value, source);
case 141:
return Read((EquipmentSaleResponseItem)value, source);
case 142:
return Read((EquipmentSeeParameter)value, source);
case 143:
return Read((EquipmentSellParameter)value, source);
case 144:
// Key 144 reads the Error model like any other payload. Nothing in this method treats it
// differently or raises an error for it; the caller gets back the Error object itself.
return Read((Error)value, source);
case 145:
return Read((Ether)value, source);
case 146:
return Read((Event)value, source);
case 147:
return Read((EventEpisode)value, source);
case 148:
return Read((EventLimitedQuest)value, source);
case 149:
return _149(value, source);
case 150:
return Read((EventLimitedQuestItem)value, source);
case 151:
return Read((EventLimitedQuestOpenQuest)value, source);
case 152:
return Read((EventMissionList)value, source);
case 153:
return Read((EventNotification)value, source);
case 154:
return Read((EventOpenInfo)value, source);
case 155:
return Read((EventOpenList)value, source);
case 156:
return Read((EventScenario)value, source);
case 157:
return Read((EvolutionGold)value, source);
case 158:
return Read((EvolutionMaterial)value, source);
case 159:
return Read((EvolutionUnitResult)value, source);
case 160:
return Read((Example)value, source);
case 161:
return Read((ExpansionResult)value, source);
case 162:
return Read((Formation)value, source);
case 163:
return Read((FreeCurrency)value, source);
case 164:
return Read((FreeCurrencyMaster)value, source);
case 165:
return Read((Friend)value, source);
case 166:
return Read((FriendApplicant)value, source);
case 167:
return Read((FriendApplicantListItem)value, source);
case 168:
return Read((FriendApplicantListResult)value, source);
case 169:
return Read((FriendApplicantResult)value, source);
case 170:
return Read((FriendDeleteParameter)value, source);
case 171:
return Read((FriendDeleteResult)value, source);
case 172:
return Read((FriendGreetingParameter)value, source);
case 173:
return Read((FriendGreetingReceiveParameter)value, source);
case 174:
return Read((FriendInfo)value, source);
case 175:
return Read((FriendList)value, source);
case 176:
return Read((FriendListItem)value, source);
case 177:
return Read((FriendRequestApproveParameter)value, source);
case 178:
return Read((FriendRequestApproveResult)value, source);
case 179:
return Read((FriendRequestDeleteParameter)value, source);
case 180:
return Read((FriendRequestDeleteResult)value, source);
case 181:
return Read((FriendRequestParameter)value, source);
case 182:
return Read((FriendRequestSendResult)value, source);
case 183:
return Read((FriendSearchInfo)value, source);
case 184:
return Read((FriendSearchParameter)value, source);
case 185:
return Read((FriendSearchResult)value, source);
case 186:
return Read((Gacha)value, source);
case 187:
return Read((GachaCategory)value, source);
case 188:
// Helper keys 188, 190, 193 and 194 sit between typed keys 189, 191 and 192. Adding or removing a
// case here must keep each number tied to the same target, since the key alone decides which
// reader consumes the bytes.
return _188(value, source);
case 189:
return Read((GachaCost)value, source);
case 190:
return _190(value, source);
case 191:
return Read((GachaReceivedContent)value, source);
case 192:
return Read((GachaResult)value, source);
case 193:
return _193(value, source);
case 194:
return _194(value, source);
case 195:
return Read((GameUser)value, source);
case 196:
return Read((GetProgressResult)value, source);
case 197:
return Read((Gold)value, source);
case 198:
return Read((GreetingResult)value, source);
case 199:
return Read((GreetingStatus)value, source);
case 200:
return Read((Guild)value, source);
case 201:
return _201(value, source);
case 202:
return _202(value, source);
case 203:
return Read((GuildHistory)value, source);
case 204:
return Read((GuildHistoryList)value, source);
case 205:
return Read((GuildIcon)value, source);
case 206:
return _206(value, source);
case 207:
return Read((GuildIconList)value, source);
case 208:
return Read((GuildMember)value, source);
case 209:
return Read((HavingLoginBonus)value, source);
case 210:
return Read((HavingLoginBonusResult)value, source);
case 211:
return Read((HavingLoginBonusReward)value, source);
case 212:
return Read((HavingMypageScenarioResult)value, source);
case 213:
return Read((HavingSpecialUserIcon)value, source);
case 214:
return Read((HavingUserIcon)value, source);
case 215:
return Read((Level)value, source);
case 216:
return Read((LevelTable)value, source);
case 217:
return Read((LevelThreshold)value, source);
case 218:
return Read((LimitedQuest)value, source);
case 219:
return _219(value, source);
case 220:
return Read((ListableChapter)value, source);
case 221:
// ListableChapter.AchievementRate, ClearStatus and Location take keys 221 to 223, right after
// ListableChapter at 220. Each nested type is cast and read on its own.
return Read((ListableChapter.AchievementRate)value, source);
case 222:
return Read((ListableChapter.ClearStatus)value, source);
case 223:
return Read((ListableChapter.Location)value, source);
case 224:
return Read((ListableCharacter)value, source);
case 225:
return Read((ListableCharacterStatus)value, source);
case 226:
return Read((ListableGuild)value, source);
case 227:
return Read((ListableHavingItem)value, source);
case 228:
return Read((ListableItem)value, source);
case 229:
return _229(value, source);
case 230:
return Read((ListableItemDrop)value, source);
case 231:
return Read((ListableMatch)value, source);
case 232:
return Read((ListableSupportUserCandidate)value, source);
case 233:
return Read((ListableUnit)value, source);
case 234:
return Read((ListableUnitDrop)value, source);
case 235:
return Read((ListableWorld)value, source);
case 236:
return Read((LoginBonus)value, source);
case 237:
return Read((LoginBonusReward)value, source);
case 238:
return _238(value, source);
case 239:
return Read((MainEffectMaster)value, source);
case 240:
return Read((MainEpisode)value, source);
case 241:
return Read((MainScenario)value, source);
case 242:
return Read((Mana)value, source);
case 243:
return _243(value, source);
case 244:
return Read((MatchPlayer)value, source);
case 245:
return Read((Messages)value, source);
case 246:
return Read((Mission)value, source);
case 247:
return Read((MissionList)value, source);
case 248:
return Read((MissionMaster)value, source);
case 249:
return Read((MissionReceiveRewardParameter)value, source);
case 250:
return Read((MissionReward)value, source);
case 251:
return _251(value, source);
case 252:
return Read((Mypage)value, source);
case 253:
return Read((MypageBanner)value, source);
case 254:
return Read((MypageCharacter)value, source);
// Key 255 is the last key of the second block; key 256 continues in the third.
case 255:
return Read((MypageCharacterVoice)value, source);
}
// Third block: keys 256 to 365, the highest key this method handles. It is reached only after both
// earlier blocks found no match.
switch(key){
case 256:
// Key 256 enters here as the first key of this block. The type is written MyPageMessages, with a
// capital P, while neighbouring types such as MypageScenario at 257 use a lowercase p. The
// spelling in the cast must match the declared model name exactly.
return Read((MyPageMessages)value, source);
case 257:
return Read((MypageScenario)value, source);
case 258:
return Read((NewCharacter)value, source);
case 259:
return Read((NewEpisode)value, source);
case 260:
return Read((NewOpenCharacterEpisode)value, source);
case 261:
return Read((NotificationSummary)value, source);
case 262:
return Read((OpenTimeLimit)value, source);
case 263:
return _263(value, source);
case 264:
return Read((Party)value, source);
case 265:
return Read((PartyUpdateParameter)value, source);
case 266:
return Read((PersonGroupMaster)value, source);
case 267:
return Read((PickupEquipment)value, source);
case 268:
return Read((PickupEquipmentGroup)value, source);
case 269:
return Read((PickupUnit)value, source);
case 270:
return Read((Post)value, source);
case 271:
return _271(value, source);
case 272:
return Read((PostUserNameParameter)value, source);
case 273:
return Read((Present)value, source);
case 274:
return Read((PresentContent)value, source);
case 275:
return _275(value, source);
case 276:
return Read((PresentLog)value, source);
case 277:
return Read((Pricing)value, source);
case 278:
return _278(value, source);
case 279:
return Read((Quest)value, source);
case 280:
return Read((QuestBattle)value, source);
case 281:
return Read((QuestEpisode)value, source);
case 282:
return Read((QuestEpisodeProgressParameter)value, source);
case 283:
return _283(value, source);
case 284:
return Read((QuestEpisodeProgressResult)value, source);
case 285:
return Read((QuestMana)value, source);
case 286:
return _286(value, source);
case 287:
return Read((ReceiveAppStorePaymentParameter)value, source);
case 288:
return Read((ReceivedContentCharacter)value, source);
case 289:
return Read((ReceivedContentEquipment)value, source);
case 290:
return Read((ReceivedContentItem)value, source);
case 291:
return Read((ReceiveTorvatraGamesPaymentParameter)value, source);
case 292:
return Read((ReceivedPresent)value, source);
case 293:
// Key 293 is one of the helper keys in this block, along with 263, 271, 275, 278, 283, 286, 307,
// 308, 310, 318 and 324. Each passes the raw object on without the cast the typed cases apply.
return _293(value, source);
case 294:
return Read((ReceiveGooglePlayPaymentParameter)value, source);
case 295:
return Read((ReceivePaymentResult)value, source);
case 296:
return Read((ReceivePresentParameter)value, source);
case 297:
return Read((ReceivePresentResult)value, source);
case 298:
return Read((RecommendUserListResult)value, source);
case 299:
return Read((RefusedScoutResult)value, source);
case 300:
return Read((RefuseGuildEntryResult)value, source);
case 301:
return Read((Relic)value, source);
case 302:
return Read((RequestGuildEntryParameter)value, source);
case 303:
return Read((RequestGuildEntryResult)value, source);
case 304:
return Read((RequestScoutParameter)value, source);
case 305:
return Read((Reward)value, source);
case 306:
return Read((SalesItem)value, source);
case 307:
return _307(value, source);
case 308:
return _308(value, source);
case 309:
return Read((SalesLimit)value, source);
case 310:
return _310(value, source);
case 311:
return Read((Scenario)value, source);
case 312:
return Read((ScoutedGameUser)value, source);
case 313:
return Read((ScoutedGameUserList)value, source);
case 314:
return Read((ScoutedGuild)value, source);
case 315:
return Read((ScoutedGuildList)value, source);
case 316:
return Read((ScoutGameUserResult)value, source);
case 317:
return Read((SearchGuild)value, source);
case 318:
return _318(value, source);
case 319:
return Read((SearchGuildList)value, source);
case 320:
return Read((SearchUserParameter)value, source);
case 321:
return Read((SelectableEquipment)value, source);
case 322:
return Read((SelectableItem)value, source);
case 323:
return Read((SelectableItemParameter)value, source);
case 324:
return _324(value, source);
case 325:
return Read((SelectableUnit)value, source);
case 326:
return Read((SelectionTicketContents)value, source);
case 327:
return Read((SelectionTicketDetail)value, source);
case 328:
return Read((SelectionTicketResult)value, source);
case 329:
return Read((SellCharacterParameter)value, source);
case 330:
return Read((SellCharacterResult)value, source);
case 331:
return Read((SellEquipmentResult)value, source);
case 332:
return Read((SellProfit)value, source);
case 333:
return Read((SellProfitItem)value, source);
case 334:
return Read((ShopBuyResult)value, source);
case 335:
return Read((ShowCase)value, source);
case 336:
return Read((SideScenario)value, source);
case 337:
return Read((Skill)value, source);
case 338:
return Read((SocketHost)value, source);
case 339:
return Read((SpecialUserIcon)value, source);
case 340:
return Read((SpecialUserIconEffect)value, source);
case 341:
return Read((StatusIntParameterMaster)value, source);
case 342:
return Read((StatusRateParameterMaster)value, source);
case 343:
return Read((SubCurrency)value, source);
case 344:
return Read((SubEffectMaster)value, source);
case 345:
return Read((SubTutorial)value, source);
case 346:
return Read((SubtutorialInfo)value, source);
case 347:
return Read((SupportUsageResult)value, source);
case 348:
return Read((Telop)value, source);
case 349:
return Read((Token)value, source);
case 350:
return Read((TransferEtherItemParameter)value, source);
case 351:
return Read((TransferEtherParameter)value, source);
case 352:
return Read((TransferRate)value, source);
case 353:
return Read((TransferResult)value, source);
case 354:
// Tutorial is written with its App.Models namespace. The cast therefore resolves to that model
// type even when another type named Tutorial is visible at this point, and the matching Read
// overload is selected.
return Read((App.Models.Tutorial)value, source);
case 355:
return Read((Unit)value, source);
case 356:
return Read((UnitEquipment)value, source);
case 357:
return Read((UnitSlot)value, source);
case 358:
return Read((UpdateGuildResult)value, source);
case 359:
return Read((UpdateLockCharacterParameter)value, source);
case 360:
return Read((UpdateUserBirthParameter)value, source);
case 361:
return Read((UserCreateParameter)value, source);
case 362:
return Read((UserIcon)value, source);
case 363:
return Read((UserProfile)value, source);
case 364:
return Read((Wave)value, source);
// Key 365 is the highest key handled. A key number used for a new model type would need its own
// case, cast and Read overload; until one is added, that key ends at the final return below.
case 365:
return Read((Word)value, source);
}
// Reached only for keys outside 0 to 365, such as -1 or 366, after all three blocks have found no
// match. The method then returns null without throwing and without reading from source, so the
// reader stays where it was and the caller receives no object for that key.
return null;
}
}
