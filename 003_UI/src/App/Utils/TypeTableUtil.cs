/*
 * Translates between App.Models classes that implement protobuf-net's IExtensible and fixed
 * unsigned 32-bit type ids, in both directions. ObjectToTypeId reads the runtime type name of an
 * object and returns the id listed for it. TypeIdToObject takes an id and returns a new, empty
 * instance of the class listed for it. The two switches form a pair of lookup tables that must
 * agree: a round trip only gets back the same class when the id a name gets in the first switch is
 * the label that builds that class in the second. Both methods hold no state and throw
 * IllegalTypeObjectException for anything not listed, so adding, renaming or moving a model means
 * editing both switches with the same number.
 */
using System.Collections.Generic;
using Program.Scripts.Exceptions;
using ProtoBuf;


namespace App.Utils
{
    /// <summary>
    /// Static, so it is never instantiated; callers use TypeTableUtil.ObjectToTypeId and
    /// TypeTableUtil.TypeIdToObject directly. Neither method keeps data between calls, so they can
    /// be called in any order and as often as needed.
    /// </summary>
    public static class TypeTableUtil
    {
        private static Dictionary<string, int> typeNameToClassId;
        
        /// <summary>
        /// Returns the numeric id for an object by matching the exact string its runtime type
        /// prints as. Only the runtime type counts, not the static type of the argument, so an
        /// Announce passed in as IExtensible still yields 3068412242. A class derived from a listed
        /// model prints its own name, so it falls through to the throw rather than taking its base
        /// class's id. A null argument fails on GetType with a NullReferenceException before any
        /// case is tried.
        /// </summary>
        public static uint ObjectToTypeId(IExtensible obj)
        {
            // Type.ToString gives the namespace-qualified name, so each label must carry the
            // App.Models prefix. A model that is moved to another namespace or renamed stops
            // matching and is reported as unknown. Because C# rejects duplicate case labels, each
            // name can appear at most once in this switch, so one type cannot be given two
            // different ids here.
            switch (obj.GetType().ToString())
            {
                // Each case returns the id paired with that name. Literals above 2147483647, such
                // as 3068412242, are already uint, so the (uint) cast changes nothing for them;
                // smaller literals are int and the cast converts them without changing their
                // value. Worked pair: an App.Models.Announce gives 3068412242, and
                // TypeIdToObject(3068412242) builds a new Announce. The two numbers must stay
                // equal for the object to come back as the same class.
                case "App.Models.Announce":
                    return (uint)3068412242;
                case "App.Models.AnnounceBannerInfo":
                    return (uint)2010042448;
                case "App.Models.AnnounceDetail":
                    return (uint)2550253828;
                case "App.Models.AnnounceInfo":
                    return (uint)655523613;
                case "App.Models.AnnounceList":
                    return (uint)1812690818;
                // Adjacent cases do not have adjacent numbers: Arena returns 441165858 while
                // ArenaListItem returns 3575702664. The order of the cases therefore says nothing
                // about the ids. Because every label is distinct, reordering the cases changes no
                // result; only the label text and the returned number matter.
                case "App.Models.Arena":
                    return (uint)441165858;
                case "App.Models.ArenaListItem":
                    return (uint)3575702664;
                case "App.Models.ArenaRank":
                    return (uint)1587957101;
                case "App.Models.ArenaRankingList":
                    return (uint)1429926240;
                case "App.Models.ArenaReward":
                    return (uint)1590649682;
                case "App.Models.ArenaStatus":
                    return (uint)4042639575;
                case "App.Models.ArenaClass":
                    return (uint)334284879;
                case "App.Models.ArenaMasterReward":
                    return (uint)2097288458;
                case "App.Models.ArenaRankingBonus":
                    return (uint)3706933127;
                // Token returns 2702450361, and TypeIdToObject maps 2702450361 back to a new
                // Token. If either side were changed alone, the id produced here for a Token would
                // no longer lead back to Token. It would instead build some other class or throw
                // "unknown type id" on the reverse lookup.
                case "App.Models.Token":
                    return (uint)2702450361;
                case "App.Models.AuthUser":
                    return (uint)4078498023;
                // Battle returns 4115998483, one of several values above int.MaxValue
                // (2147483647). Such a value does not fit a signed int: an unchecked cast of
                // 4115998483 to int gives -178968813. The return type has to stay uint, and
                // anything that carries the id must keep it unsigned or convert it back the same
                // way.
                case "App.Models.Battle":
                    return (uint)4115998483;
                case "App.Models.BattleCharacter":
                    return (uint)349484258;
                case "App.Models.BattleFormation":
                    return (uint)337552867;
                case "App.Models.BattleParty":
                    return (uint)2910855855;
                case "App.Models.BattleStatistics":
                    return (uint)1265570997;
                // DropableItem (3083955945) and DropItem (105888409) share most of their letters,
                // yet they are distinct labels with distinct ids. If the wrong one of the two
                // names were typed in a label, the other class's objects would be sent to this id.
                case "App.Models.DropableItem":
                    return (uint)3083955945;
                case "App.Models.DropItem":
                    return (uint)105888409;
                case "App.Models.Wave":
                    return (uint)2722979857;
                // Names that differ by one letter map to different ids: BreakLimitItem returns
                // 1418688251 while BreakLimitItems returns 2031471222. Matching is on the whole
                // string, so a label that drops or adds a trailing s points a type at the wrong id
                // or leaves it unmatched.
                case "App.Models.BreakLimitGold":
                    return (uint)1918303589;
                case "App.Models.BreakLimitItem":
                    return (uint)1418688251;
                case "App.Models.BreakLimitItems":
                    return (uint)2031471222;
                case "App.Models.BreakLimitMaterials":
                    return (uint)1493309027;
                case "App.Models.EnhancementGoldTable":
                    return (uint)1099421269;
                case "App.Models.EvolutionGold":
                    return (uint)1310727076;
                case "App.Models.EvolutionMaterial":
                    return (uint)1074217703;
                case "App.Models.EnhancementExperience":
                    return (uint)3690307347;
                case "App.Models.LevelThreshold":
                    return (uint)1952086426;
                case "App.Models.SellProfit":
                    return (uint)3419252839;
                case "App.Models.SellProfitItem":
                    return (uint)246281810;
                // The chat request parameters, messages and results each have their own case;
                // ChatPostResult, for example, returns 1574970298. A new chat model is not covered
                // just because its name starts with Chat. It needs its own case here and a
                // matching one in TypeIdToObject, or this method throws for it.
                case "App.Models.ChatGuildGetRequestParameter":
                    return (uint)4181745510;
                case "App.Models.ChatGuildMessage":
                    return (uint)2934726168;
                case "App.Models.ChatGuildPostRequestParameter":
                    return (uint)2029041209;
                case "App.Models.ChatIndexMessage":
                    return (uint)3733192886;
                case "App.Models.ChatPersonalGetRequestParameter":
                    return (uint)494581327;
                case "App.Models.ChatPersonalMessage":
                    return (uint)1592067047;
                case "App.Models.ChatPersonalPostRequestParameter":
                    return (uint)580661834;
                case "App.Models.ChatPersonalRoomID":
                    return (uint)1644277880;
                case "App.Models.ChatPostResult":
                    return (uint)1574970298;
                case "App.Models.CommunicationMessage":
                    return (uint)4161550357;
                case "App.Models.CommunicationMessages":
                    return (uint)1361609285;
                // CurrencyMaster (3406879444) and FreeCurrencyMaster (3148775494) are separate
                // labels. One name containing the other has no effect, because switch labels
                // compare complete strings and never prefixes or suffixes.
                case "App.Models.Currency":
                    return (uint)3765493282;
                case "App.Models.CurrencyIssue":
                    return (uint)2290389817;
                case "App.Models.CurrencyWallet":
                    return (uint)1988204749;
                case "App.Models.FreeCurrency":
                    return (uint)3623749176;
                case "App.Models.CurrencyMaster":
                    return (uint)3406879444;
                case "App.Models.FreeCurrencyMaster":
                    return (uint)3148775494;
                // The data link request parameter, credential and result classes each get a
                // separate id here; DataLinkCredential, for example, returns 93075511. A result
                // object passed in where a parameter was expected still gets the result's own id,
                // since only the runtime class decides.
                case "App.Models.CreateDataLinkCredentialResult":
                    return (uint)3372306236;
                case "App.Models.DataLinkCredential":
                    return (uint)93075511;
                case "App.Models.DataLinkRequestParameter":
                    return (uint)757060333;
                case "App.Models.DataLinkResult":
                    return (uint)164720996;
                case "App.Models.Enemy":
                    return (uint)2723558136;
                case "App.Models.Effect":
                    return (uint)1913347516;
                // If one number were returned for two different names in this switch, the compiler
                // would not object, because only the labels here must be unique, not the returned
                // values. Such a clash would show up only on the reverse lookup, where a single
                // label can build just one class. Keeping the numbers unique therefore depends on
                // comparing both tables.
                case "App.Models.Equipment":
                    return (uint)907369800;
                case "App.Models.EquipmentDrop":
                    return (uint)4286416124;
                case "App.Models.EquipmentGroupMaster":
                    return (uint)3113541132;
                case "App.Models.EquipmentMaster":
                    return (uint)3515136987;
                case "App.Models.Level":
                    return (uint)2088721668;
                case "App.Models.MainEffectMaster":
                    return (uint)608793915;
                case "App.Models.EquipmentMaterialEnhancementExperience":
                    return (uint)721376339;
                case "App.Models.EquipmentMaterialEnhancementGoldTable":
                    return (uint)2165861555;
                case "App.Models.EquipmentExperience":
                    return (uint)4179816832;
                case "App.Models.EquipmentExperienceValue":
                    return (uint)173881466;
                case "App.Models.EquipmentSale":
                    return (uint)4117085240;
                case "App.Models.EquipmentSaleItem":
                    return (uint)2961494555;
                case "App.Models.EquipmentLevelThreshold":
                    return (uint)1422165915;
                case "App.Models.PickupEquipment":
                    return (uint)3338385266;
                case "App.Models.PickupEquipmentGroup":
                    return (uint)2782280031;
                case "App.Models.SubEffectMaster":
                    return (uint)3455777645;
                // Error is an ordinary entry with its own id, 2133813781. It goes through the same
                // string match as every other model and has no separate path through this method.
                case "App.Models.Error":
                    return (uint)2133813781;
                // LimitedQuest (2885351367) sits among the Event cases without an Event prefix.
                // This shows that where a case is placed in the list has no effect on the match;
                // only the label text does.
                case "App.Models.Event":
                    return (uint)2911443372;
                case "App.Models.EventLimitedQuest":
                    return (uint)1016401604;
                case "App.Models.EventLimitedQuestItem":
                    return (uint)3119034204;
                case "App.Models.EventLimitedQuestOpenQuest":
                    return (uint)1731795733;
                case "App.Models.LimitedQuest":
                    return (uint)2885351367;
                case "App.Models.EventOpenList":
                    return (uint)1391588177;
                case "App.Models.Example":
                    return (uint)251784534;
                case "App.Models.ExpansionResult":
                    return (uint)1145564841;
                // A request parameter and its result are different types with different ids:
                // FriendRequestApproveParameter, further down, returns 3529989810, while
                // FriendRequestApproveResult here returns 4150352403. One cannot stand in for the
                // other when an id is read back.
                case "App.Models.FriendApplicant":
                    return (uint)2929619511;
                case "App.Models.FriendApplicantListItem":
                    return (uint)1174747323;
                case "App.Models.FriendApplicantListResult":
                    return (uint)3069874853;
                case "App.Models.Friend":
                    return (uint)596912541;
                case "App.Models.FriendDeleteResult":
                    return (uint)4004250093;
                case "App.Models.FriendInfo":
                    return (uint)2958176756;
                case "App.Models.FriendList":
                    return (uint)3467405061;
                case "App.Models.FriendListItem":
                    return (uint)73853881;
                case "App.Models.FriendSearchInfo":
                    return (uint)1921257676;
                case "App.Models.GreetingResult":
                    return (uint)1969196490;
                case "App.Models.GreetingStatus":
                    return (uint)2761138076;
                case "App.Models.FriendRequestApproveResult":
                    return (uint)4150352403;
                case "App.Models.FriendRequestDeleteResult":
                    return (uint)2039589742;
                case "App.Models.FriendRequestSendResult":
                    return (uint)1492835180;
                // GachaResult returns 3821219796, and TypeIdToObject(3821219796) creates a
                // GachaResult holding only constructor defaults. The id records the class and
                // nothing of what the original object held.
                case "App.Models.Gacha":
                    return (uint)4254331195;
                case "App.Models.GachaCategory":
                    return (uint)2630086413;
                case "App.Models.GachaCost":
                    return (uint)3440987252;
                case "App.Models.GachaReceivedContent":
                    return (uint)1143317929;
                case "App.Models.GachaResult":
                    return (uint)3821219796;
                // AP and BP are matched on the full names App.Models.AP and App.Models.BP, which
                // give 3160078196 and 62431526. Short names work exactly like long ones here,
                // because the whole string is compared either way.
                case "App.Models.AP":
                    return (uint)3160078196;
                case "App.Models.BP":
                    return (uint)62431526;
                case "App.Models.GameUser":
                    return (uint)459674762;
                case "App.Models.Gold":
                    return (uint)3312846043;
                // The guild result classes, such as ChangeGuildResult (405786351) and
                // CreateGuildResult (1340957359), each have an id distinct from Guild's
                // 1411652157. Code that reads an id must therefore know which single class it
                // names; there is no shared id for related names.
                case "App.Models.ChangeGuildResult":
                    return (uint)405786351;
                case "App.Models.CreateGuildRequestParameter":
                    return (uint)529303473;
                case "App.Models.CreateGuildResult":
                    return (uint)1340957359;
                case "App.Models.DeleteGuildMemberResult":
                    return (uint)4087410305;
                case "App.Models.DeleteGuildResult":
                    return (uint)200651887;
                case "App.Models.Guild":
                    return (uint)1411652157;
                case "App.Models.AllRefuseGuildEntryResult":
                    return (uint)660671417;
                case "App.Models.ApproveGuildEntryResult":
                    return (uint)1337699801;
                case "App.Models.EntryGameUser":
                    return (uint)2071976364;
                case "App.Models.EntryGameUserList":
                    return (uint)1134663694;
                case "App.Models.RefuseGuildEntryResult":
                    return (uint)490133368;
                case "App.Models.GuildHistory":
                    return (uint)2770528247;
                case "App.Models.GuildHistoryList":
                    return (uint)432397880;
                case "App.Models.GuildIcon":
                    return (uint)159420233;
                case "App.Models.GuildIconList":
                    return (uint)320294536;
                // The scout cases run parallel to the guild entry cases further down, yet similar
                // roles get unrelated ids: AbandonScoutResult returns 3010713592 and
                // AbandonGuildEntryResult returns 670262545. Each id has to be copied from its own
                // counterpart in TypeIdToObject and cannot be derived from a sibling entry.
                case "App.Models.AbandonScoutResult":
                    return (uint)3010713592;
                case "App.Models.AllAbandonScoutResult":
                    return (uint)2788191512;
                case "App.Models.RequestScoutParameter":
                    return (uint)2181721397;
                case "App.Models.ScoutedGameUser":
                    return (uint)1978464313;
                case "App.Models.ScoutedGameUserList":
                    return (uint)924000161;
                case "App.Models.ScoutGameUserResult":
                    return (uint)2415397694;
                case "App.Models.GuildMember":
                    return (uint)3373888875;
                case "App.Models.ListableGuild":
                    return (uint)2444740528;
                case "App.Models.Post":
                    return (uint)2019077183;
                case "App.Models.SearchGuild":
                    return (uint)1597935062;
                case "App.Models.SearchGuildList":
                    return (uint)2735852340;
                case "App.Models.UpdateGuildResult":
                    return (uint)1275104008;
                case "App.Models.AbandonGuildEntryResult":
                    return (uint)670262545;
                case "App.Models.AllAbandonGuildEntryResult":
                    return (uint)4079911661;
                case "App.Models.EntryGuild":
                    return (uint)754531848;
                case "App.Models.EntryGuildList":
                    return (uint)1172966027;
                case "App.Models.RequestGuildEntryParameter":
                    return (uint)1184560393;
                case "App.Models.RequestGuildEntryResult":
                    return (uint)244227621;
                case "App.Models.AllRefusedScoutResult":
                    return (uint)3313982134;
                case "App.Models.ApproveScoutResult":
                    return (uint)2570736969;
                case "App.Models.RefusedScoutResult":
                    return (uint)2925028780;
                case "App.Models.ScoutedGuild":
                    return (uint)2171520742;
                case "App.Models.ScoutedGuildList":
                    return (uint)1372859437;
                // EquipmentSaleResponseItem returns 2432651438 and is a different entry from
                // EquipmentSaleItem (2961494555) above. The two cannot be swapped when an id is
                // read back, because each number builds only its own class.
                case "App.Models.EquipmentSaleResponseItem":
                    return (uint)2432651438;
                case "App.Models.ListableHavingItem":
                    return (uint)148888286;
                case "App.Models.ListableItem":
                    return (uint)4016630414;
                case "App.Models.ListableItemDrop":
                    return (uint)1819270187;
                case "App.Models.SelectableEquipment":
                    return (uint)1821101318;
                case "App.Models.SelectableItem":
                    return (uint)542715426;
                case "App.Models.SelectableUnit":
                    return (uint)714486170;
                case "App.Models.SelectionTicketContents":
                    return (uint)3822222754;
                case "App.Models.SelectionTicketDetail":
                    return (uint)4062176426;
                case "App.Models.SelectionTicketResult":
                    return (uint)1439338100;
                case "App.Models.CharacterAcquisition":
                    return (uint)2242617420;
                case "App.Models.CharacterLibraryContent":
                    return (uint)649588621;
                case "App.Models.EquipmentLibraryContent":
                    return (uint)605669990;
                // If one of these login bonus classes were kept here but dropped from
                // TypeIdToObject, its objects would still get an id, for example 3750213699 for
                // HavingLoginBonus. Turning that id back into an object would then throw "unknown
                // type id", so an entry has to be removed from both switches together.
                case "App.Models.HavingLoginBonus":
                    return (uint)3750213699;
                case "App.Models.HavingLoginBonusResult":
                    return (uint)1263905562;
                case "App.Models.HavingLoginBonusReward":
                    return (uint)383166569;
                case "App.Models.LoginBonus":
                    return (uint)831091026;
                case "App.Models.LoginBonusReward":
                    return (uint)568124689;
                case "App.Models.Mana":
                    return (uint)514535031;
                case "App.Models.ListableMatch":
                    return (uint)1292296279;
                case "App.Models.MatchPlayer":
                    return (uint)1294136458;
                case "App.Models.CharacterMessage":
                    return (uint)557282128;
                case "App.Models.Messages":
                    return (uint)4050660166;
                case "App.Models.MyPageMessages":
                    return (uint)1769935444;
                // The reverse also holds. A mission class listed only in TypeIdToObject could be
                // created from its id, but an instance of it passed here would reach the default
                // throw. MissionReward, for one, appears in both switches with 1291405292.
                case "App.Models.EventMissionList":
                    return (uint)4077282851;
                case "App.Models.Mission":
                    return (uint)3832122700;
                case "App.Models.MissionList":
                    return (uint)2369727209;
                case "App.Models.MissionMaster":
                    return (uint)301160675;
                case "App.Models.MissionReward":
                    return (uint)1291405292;
                case "App.Models.HavingMypageScenarioResult":
                    return (uint)3477671267;
                case "App.Models.MypageBanner":
                    return (uint)4137455065;
                case "App.Models.MypageCharacter":
                    return (uint)4239869769;
                case "App.Models.MypageCharacterVoice":
                    return (uint)293292969;
                case "App.Models.MypageScenario":
                    return (uint)256413700;
                case "App.Models.Mypage":
                    return (uint)1369907549;
                case "App.Models.NotificationSummary":
                    return (uint)1455206641;
                case "App.Models.Formation":
                    return (uint)3154892907;
                case "App.Models.Party":
                    return (uint)1622249416;
                case "App.Models.UnitSlot":
                    return (uint)1522479226;
                // The payment parameter and result classes are matched like every other entry;
                // ReceivePaymentResult, for example, returns 3020823786. Nothing in this method
                // looks at an object's contents, so an empty or partly filled object gets the same
                // id as a complete one of its class.
                case "App.Models.ConfirmGooglePlayPaymentParameter":
                    return (uint)303578955;
                case "App.Models.ConfirmGooglePlayPaymentResult":
                    return (uint)1009376630;
                case "App.Models.ReceiveAppStorePaymentParameter":
                    return (uint)1824351610;
                case "App.Models.ReceiveTorvatraGamesPaymentParameter":
                    return (uint)337460274;
                case "App.Models.ReceiveGooglePlayPaymentParameter":
                    return (uint)3763336355;
                case "App.Models.ReceivePaymentResult":
                    return (uint)3020823786;
                // Present, PresentContent, PresentLog and ReceivedPresent are four separate
                // labels. ReceivedPresent returns 2219807256 and Present returns 1319074353, so
                // telling them apart on the reading side depends entirely on carrying the right
                // number.
                case "App.Models.Present":
                    return (uint)1319074353;
                case "App.Models.PresentContent":
                    return (uint)1196603602;
                case "App.Models.PresentLog":
                    return (uint)3939580556;
                case "App.Models.ReceivedContentCharacter":
                    return (uint)3126716031;
                case "App.Models.ReceivedContentEquipment":
                    return (uint)4006034466;
                case "App.Models.ReceivedContentItem":
                    return (uint)2710894418;
                case "App.Models.ReceivedPresent":
                    return (uint)2219807256;
                // SocketHost returns 28931786, an eight-digit value, while other ids such as
                // 4293347594 have ten digits. Any text form of an id therefore has no fixed width
                // and must be handled as a plain unsigned number.
                case "App.Models.SocketHost":
                    return (uint)28931786;
                // Quest returns 502256020. A new quest model needs a case here and a case with the
                // same number in TypeIdToObject. That number must not already be a label in
                // TypeIdToObject, where the compiler rejects a repeated label.
                case "App.Models.Achievement":
                    return (uint)420678975;
                case "App.Models.AdmissionCondition":
                    return (uint)3501291444;
                case "App.Models.AdmissionConsume":
                    return (uint)3402497388;
                case "App.Models.ChallengeLimit":
                    return (uint)1344633281;
                case "App.Models.Chapter":
                    return (uint)1185940880;
                case "App.Models.ListableChapter":
                    return (uint)135297448;
                case "App.Models.ListableWorld":
                    return (uint)1350611257;
                case "App.Models.OpenTimeLimit":
                    return (uint)767648571;
                case "App.Models.Quest":
                    return (uint)502256020;
                case "App.Models.QuestBattle":
                    return (uint)2763145809;
                case "App.Models.QuestEpisode":
                    return (uint)325315991;
                case "App.Models.QuestMana":
                    return (uint)89488138;
                case "App.Models.Reward":
                    return (uint)3352782126;
                // From AuthParameter (861228754) onward come the request parameter classes. A
                // parameter class and its result class get separate ids, such as
                // BeginBattleParameter 2629468254 and BeginBattleResult 3698718952. Whichever
                // object is passed decides which number comes back.
                case "App.Models.AuthParameter":
                    return (uint)861228754;
                case "App.Models.BeginBattleParameter":
                    return (uint)2629468254;
                case "App.Models.BeginBoutParameter":
                    return (uint)2846833685;
                case "App.Models.BeginMatchParameter":
                    return (uint)3623522443;
                case "App.Models.BPRecoverParameter":
                    return (uint)1990421108;
                case "App.Models.BreakLimitCharacterParameter":
                    return (uint)222151739;
                case "App.Models.CharacterGetParameter":
                    return (uint)242831409;
                case "App.Models.CharacterSeeParameter":
                    return (uint)1369044833;
                case "App.Models.EndBattleParameter":
                    return (uint)962275437;
                case "App.Models.EnhancementUnitParameter":
                    return (uint)2510892887;
                case "App.Models.EquipLockParameter":
                    return (uint)1467247057;
                case "App.Models.EquipmentAttachDetachParameter":
                    return (uint)408942254;
                case "App.Models.EquipmentEnhanceParameter":
                    return (uint)1452115902;
                case "App.Models.EquipmentSeeParameter":
                    return (uint)3167678927;
                case "App.Models.EquipmentSellParameter":
                    return (uint)722527101;
                case "App.Models.FriendDeleteParameter":
                    return (uint)4280773669;
                case "App.Models.FriendGreetingParameter":
                    return (uint)728236454;
                case "App.Models.FriendGreetingReceiveParameter":
                    return (uint)3351566808;
                case "App.Models.FriendRequestApproveParameter":
                    return (uint)3529989810;
                case "App.Models.FriendRequestDeleteParameter":
                    return (uint)2629967632;
                case "App.Models.FriendRequestParameter":
                    return (uint)1303283230;
                case "App.Models.FriendSearchParameter":
                    return (uint)4175000812;
                case "App.Models.MissionReceiveRewardParameter":
                    return (uint)3384839977;
                case "App.Models.PartyUpdateParameter":
                    return (uint)4119235695;
                case "App.Models.PostUserNameParameter":
                    return (uint)3453306671;
                case "App.Models.QuestEpisodeProgressParameter":
                    return (uint)3951791576;
                case "App.Models.ReceivePresentParameter":
                    return (uint)4036361981;
                case "App.Models.SearchUserParameter":
                    return (uint)3328538317;
                case "App.Models.SelectableItemParameter":
                    return (uint)175228981;
                case "App.Models.SellCharacterParameter":
                    return (uint)2868379991;
                case "App.Models.TransferEtherItemParameter":
                    return (uint)1434867602;
                case "App.Models.TransferEtherParameter":
                    return (uint)2358576635;
                case "App.Models.UpdateLockCharacterParameter":
                    return (uint)547763779;
                case "App.Models.UpdateUserBirthParameter":
                    return (uint)690046582;
                case "App.Models.UserCreateParameter":
                    return (uint)651699795;
                // EndMatchResult (399521079) is listed although no EndMatchParameter case exists,
                // while BeginMatchParameter and BeginMatchResult both appear. The table lists each
                // class on its own and does not require parameter and result pairs.
                case "App.Models.BeginBattleResult":
                    return (uint)3698718952;
                case "App.Models.BeginBoutResult":
                    return (uint)2584969904;
                case "App.Models.BeginMatchResult":
                    return (uint)1361862235;
                case "App.Models.BreakLimitCharacterResult":
                    return (uint)13927116;
                case "App.Models.ContinueResult":
                    return (uint)4122212956;
                case "App.Models.EndBattleResult":
                    return (uint)1413693230;
                case "App.Models.EndMatchResult":
                    return (uint)399521079;
                case "App.Models.EnhancementEquipmentResult":
                    return (uint)3776982571;
                case "App.Models.EnhancementUnitResult":
                    return (uint)3089749031;
                case "App.Models.EvolutionUnitResult":
                    return (uint)2363818343;
                case "App.Models.FriendApplicantResult":
                    return (uint)307850712;
                case "App.Models.FriendSearchResult":
                    return (uint)3639490323;
                case "App.Models.GetProgressResult":
                    return (uint)3603058997;
                case "App.Models.QuestEpisodeProgressResult":
                    return (uint)3242965496;
                case "App.Models.ReceivePresentResult":
                    return (uint)947347962;
                case "App.Models.RecommendUserListResult":
                    return (uint)3538257737;
                case "App.Models.SellCharacterResult":
                    return (uint)2953668099;
                case "App.Models.SellEquipmentResult":
                    return (uint)4098573434;
                case "App.Models.ShopBuyResult":
                    return (uint)3327012476;
                case "App.Models.TransferResult":
                    return (uint)2813999645;
                // Scenario (1452977755) is matched only by its own full name. MainScenario,
                // SideScenario, EventScenario and CharacterScenario have their own labels, and
                // because matching uses the exact runtime name, none of them falls back to
                // Scenario's id.
                case "App.Models.CharacterEpisode":
                    return (uint)621320075;
                case "App.Models.CharacterEpisodeReadResult":
                    return (uint)3609358433;
                case "App.Models.CharacterScenario":
                    return (uint)1330209411;
                case "App.Models.EpisodeReward":
                    return (uint)4044250777;
                case "App.Models.EventEpisode":
                    return (uint)952127410;
                case "App.Models.EventScenario":
                    return (uint)3689998559;
                case "App.Models.MainEpisode":
                    return (uint)3030225636;
                case "App.Models.MainScenario":
                    return (uint)2590662790;
                case "App.Models.NewOpenCharacterEpisode":
                    return (uint)2589794967;
                case "App.Models.Scenario":
                    return (uint)1452977755;
                case "App.Models.SideScenario":
                    return (uint)1886721120;
                case "App.Models.CheckSalesItemResult":
                    return (uint)2126205804;
                // Labels such as App.Models.Ether must match the class name's exact letter case.
                // C# compares switch strings case-sensitively and Type.ToString reports the name
                // as declared, so a label written in other letter case would never match.
                case "App.Models.Ether":
                    return (uint)918029817;
                case "App.Models.TransferRate":
                    return (uint)2896572848;
                case "App.Models.Advertising":
                    return (uint)951432694;
                case "App.Models.Badge":
                    return (uint)1829947565;
                case "App.Models.BoughtContent":
                    return (uint)3576573634;
                case "App.Models.Pricing":
                    return (uint)2698623917;
                case "App.Models.SalesItem":
                    return (uint)31941049;
                case "App.Models.SalesLimit":
                    return (uint)2774696411;
                case "App.Models.ShowCase":
                    return (uint)3218760326;
                case "App.Models.Skill":
                    return (uint)3969868556;
                case "App.Models.SubCurrency":
                    return (uint)2065757294;
                case "App.Models.SubTutorial":
                    return (uint)1859601004;
                case "App.Models.ListableSupportUserCandidate":
                    return (uint)615789949;
                case "App.Models.SupportUsageResult":
                    return (uint)2209801969;
                case "App.Models.Telop":
                    return (uint)2399692227;
                case "App.Models.Tutorial":
                    return (uint)654420300;
                // Character returns 4003022536 and ListableCharacter, two cases below, returns
                // 4293347594. That is only 1619701 below uint.MaxValue (4294967295), so the full
                // unsigned range is in use and no part of it can be set aside as a marker value.
                case "App.Models.Character":
                    return (uint)4003022536;
                case "App.Models.LevelTable":
                    return (uint)1058226457;
                case "App.Models.ListableCharacter":
                    return (uint)4293347594;
                case "App.Models.CharacterFlavor":
                    return (uint)2639408791;
                case "App.Models.CharacterGroupMaster":
                    return (uint)1382358209;
                case "App.Models.CharacterStatusMaster":
                    return (uint)2289247690;
                case "App.Models.PersonGroupMaster":
                    return (uint)1421687631;
                case "App.Models.Relic":
                    return (uint)1751639552;
                case "App.Models.StatusIntParameterMaster":
                    return (uint)4039367615;
                case "App.Models.StatusRateParameterMaster":
                    return (uint)2713263694;
                case "App.Models.NewCharacter":
                    return (uint)2335977670;
                case "App.Models.NewEpisode":
                    return (uint)3736443168;
                case "App.Models.CharacterVoicePattern":
                    return (uint)2305101461;
                case "App.Models.CharacterStatus":
                    return (uint)1708509719;
                case "App.Models.ListableCharacterStatus":
                    return (uint)1986372174;
                case "App.Models.ListableUnit":
                    return (uint)2905342741;
                case "App.Models.ListableUnitDrop":
                    return (uint)509164005;
                case "App.Models.PickupUnit":
                    return (uint)2831557538;
                case "App.Models.Unit":
                    return (uint)4139333035;
                case "App.Models.UnitEquipment":
                    return (uint)424975125;
                case "App.Models.HavingSpecialUserIcon":
                    return (uint)2720205306;
                case "App.Models.HavingUserIcon":
                    return (uint)1401728369;
                case "App.Models.SpecialUserIcon":
                    return (uint)1939230940;
                case "App.Models.SpecialUserIconEffect":
                    return (uint)1452228542;
                case "App.Models.UserIcon":
                    return (uint)468491028;
                case "App.Models.UserProfile":
                    return (uint)505759654;
                // Word is the last label. A name that gets past it without a match goes to
                // default, whether it is a new model that was never added or an IExtensible class
                // from another namespace.
                case "App.Models.Word":
                    return (uint)1144405195;
                // The message says only "unknown object type" and does not include the type name,
                // so the unmatched class has to be found from the caller. TypeIdToObject uses the
                // different text "unknown type id", which tells the two directions apart when the
                // exception is caught.
                default:
                    throw new IllegalTypeObjectException("unknown object type");
            }
        }
        
        /// <summary>
        /// Inverse of ObjectToTypeId: builds a fresh instance of the class listed under typeId with
        /// its parameterless constructor and sets no fields. Each call returns a new object, so
        /// callers can fill it and keep it without affecting later calls. Example: 3068412242 gives
        /// a new App.Models.Announce, while 0 or any number not listed throws.
        /// </summary>
        public static IExtensible TypeIdToObject(uint typeId)
        {
            // Switching on a uint lets labels above int.MaxValue, such as 3068412242, be written
            // directly. C# rejects duplicate case labels, so within this switch each id selects
            // exactly one class. There is no such check across the two methods, so matching the
            // numbers with ObjectToTypeId has to be kept by hand.
            switch (typeId)
            {
                // Each label creates the class that ObjectToTypeId maps to the same number, so
                // 3068412242 here and the Announce case there are two halves of one entry. The new
                // calls need each class to have an accessible parameterless constructor. The
                // compiler enforces this, so a model that loses that constructor breaks the build
                // rather than failing at run time.
                case 3068412242:
                    return new App.Models.Announce();
                case 2010042448:
                    return new App.Models.AnnounceBannerInfo();
                case 2550253828:
                    return new App.Models.AnnounceDetail();
                case 655523613:
                    return new App.Models.AnnounceInfo();
                case 1812690818:
                    return new App.Models.AnnounceList();
                case 441165858:
                    return new App.Models.Arena();
                case 3575702664:
                    return new App.Models.ArenaListItem();
                case 1587957101:
                    return new App.Models.ArenaRank();
                case 1429926240:
                    return new App.Models.ArenaRankingList();
                case 1590649682:
                    return new App.Models.ArenaReward();
                case 4042639575:
                    return new App.Models.ArenaStatus();
                case 334284879:
                    return new App.Models.ArenaClass();
                case 2097288458:
                    return new App.Models.ArenaMasterReward();
                case 3706933127:
                    return new App.Models.ArenaRankingBonus();
                // Each call runs a constructor, so calling TypeIdToObject(2702450361) twice gives
                // two separate Token objects. Changes made to one are not seen in the other,
                // because nothing here is cached.
                case 2702450361:
                    return new App.Models.Token();
                case 4078498023:
                    return new App.Models.AuthUser();
                // An id held in a signed int has to be converted before this call. For example,
                // unchecked((uint)-178968813) is 4115998483, which selects Battle here, while a
                // checked conversion of a negative value throws OverflowException.
                case 4115998483:
                    return new App.Models.Battle();
                case 349484258:
                    return new App.Models.BattleCharacter();
                case 337552867:
                    return new App.Models.BattleFormation();
                case 2910855855:
                    return new App.Models.BattleParty();
                case 1265570997:
                    return new App.Models.BattleStatistics();
                case 3083955945:
                    return new App.Models.DropableItem();
                case 105888409:
                    return new App.Models.DropItem();
                // The result is typed IExtensible, so a caller needs a cast to use Wave members.
                // Casting the object built for 2722979857 to any other model type throws
                // InvalidCastException, so the id and the expected class must agree before the
                // cast.
                case 2722979857:
                    return new App.Models.Wave();
                case 1918303589:
                    return new App.Models.BreakLimitGold();
                case 1418688251:
                    return new App.Models.BreakLimitItem();
                case 2031471222:
                    return new App.Models.BreakLimitItems();
                case 1493309027:
                    return new App.Models.BreakLimitMaterials();
                case 1099421269:
                    return new App.Models.EnhancementGoldTable();
                case 1310727076:
                    return new App.Models.EvolutionGold();
                case 1074217703:
                    return new App.Models.EvolutionMaterial();
                case 3690307347:
                    return new App.Models.EnhancementExperience();
                case 1952086426:
                    return new App.Models.LevelThreshold();
                case 3419252839:
                    return new App.Models.SellProfit();
                case 246281810:
                    return new App.Models.SellProfitItem();
                // The returned object's runtime type is the concrete class, so passing it straight
                // back to ObjectToTypeId gives the same id. Among the chat cases, 1574970298
                // builds a ChatPostResult, which maps back to 1574970298.
                case 4181745510:
                    return new App.Models.ChatGuildGetRequestParameter();
                case 2934726168:
                    return new App.Models.ChatGuildMessage();
                case 2029041209:
                    return new App.Models.ChatGuildPostRequestParameter();
                case 3733192886:
                    return new App.Models.ChatIndexMessage();
                case 494581327:
                    return new App.Models.ChatPersonalGetRequestParameter();
                case 1592067047:
                    return new App.Models.ChatPersonalMessage();
                case 580661834:
                    return new App.Models.ChatPersonalPostRequestParameter();
                case 1644277880:
                    return new App.Models.ChatPersonalRoomID();
                case 1574970298:
                    return new App.Models.ChatPostResult();
                case 4161550357:
                    return new App.Models.CommunicationMessage();
                case 1361609285:
                    return new App.Models.CommunicationMessages();
                // 3765493282 yields a Currency holding only what its constructor sets. Filling it
                // with real values is left to the caller, since this method passes nothing to the
                // constructor.
                case 3765493282:
                    return new App.Models.Currency();
                case 2290389817:
                    return new App.Models.CurrencyIssue();
                case 1988204749:
                    return new App.Models.CurrencyWallet();
                case 3623749176:
                    return new App.Models.FreeCurrency();
                case 3406879444:
                    return new App.Models.CurrencyMaster();
                case 3148775494:
                    return new App.Models.FreeCurrencyMaster();
                case 3372306236:
                    return new App.Models.CreateDataLinkCredentialResult();
                case 93075511:
                    return new App.Models.DataLinkCredential();
                case 757060333:
                    return new App.Models.DataLinkRequestParameter();
                case 164720996:
                    return new App.Models.DataLinkResult();
                case 2723558136:
                    return new App.Models.Enemy();
                case 1913347516:
                    return new App.Models.Effect();
                case 907369800:
                    return new App.Models.Equipment();
                // 4286416124 is above int.MaxValue. As written it is already a uint constant,
                // which is why it can be a label in this uint switch without a cast.
                case 4286416124:
                    return new App.Models.EquipmentDrop();
                case 3113541132:
                    return new App.Models.EquipmentGroupMaster();
                case 3515136987:
                    return new App.Models.EquipmentMaster();
                case 2088721668:
                    return new App.Models.Level();
                case 608793915:
                    return new App.Models.MainEffectMaster();
                case 721376339:
                    return new App.Models.EquipmentMaterialEnhancementExperience();
                case 2165861555:
                    return new App.Models.EquipmentMaterialEnhancementGoldTable();
                case 4179816832:
                    return new App.Models.EquipmentExperience();
                case 173881466:
                    return new App.Models.EquipmentExperienceValue();
                case 4117085240:
                    return new App.Models.EquipmentSale();
                case 2961494555:
                    return new App.Models.EquipmentSaleItem();
                case 1422165915:
                    return new App.Models.EquipmentLevelThreshold();
                case 3338385266:
                    return new App.Models.PickupEquipment();
                case 2782280031:
                    return new App.Models.PickupEquipmentGroup();
                case 3455777645:
                    return new App.Models.SubEffectMaster();
                // Error is built like any other model: getting an Error back for 2133813781 is a
                // normal return, not an exception. Callers that need to treat it differently must
                // check the returned type themselves.
                case 2133813781:
                    return new App.Models.Error();
                case 2911443372:
                    return new App.Models.Event();
                case 1016401604:
                    return new App.Models.EventLimitedQuest();
                case 3119034204:
                    return new App.Models.EventLimitedQuestItem();
                case 1731795733:
                    return new App.Models.EventLimitedQuestOpenQuest();
                case 2885351367:
                    return new App.Models.LimitedQuest();
                case 1391588177:
                    return new App.Models.EventOpenList();
                case 251784534:
                    return new App.Models.Example();
                case 1145564841:
                    return new App.Models.ExpansionResult();
                // A friend class listed here but missing from ObjectToTypeId could be created from
                // its id, yet turning that object back into an id would throw "unknown object
                // type". Both switches have to list a class for the round trip to work.
                case 2929619511:
                    return new App.Models.FriendApplicant();
                case 1174747323:
                    return new App.Models.FriendApplicantListItem();
                case 3069874853:
                    return new App.Models.FriendApplicantListResult();
                case 596912541:
                    return new App.Models.Friend();
                case 4004250093:
                    return new App.Models.FriendDeleteResult();
                case 2958176756:
                    return new App.Models.FriendInfo();
                case 3467405061:
                    return new App.Models.FriendList();
                case 73853881:
                    return new App.Models.FriendListItem();
                case 1921257676:
                    return new App.Models.FriendSearchInfo();
                case 1969196490:
                    return new App.Models.GreetingResult();
                case 2761138076:
                    return new App.Models.GreetingStatus();
                case 4150352403:
                    return new App.Models.FriendRequestApproveResult();
                case 2039589742:
                    return new App.Models.FriendRequestDeleteResult();
                case 1492835180:
                    return new App.Models.FriendRequestSendResult();
                case 4254331195:
                    return new App.Models.Gacha();
                case 2630086413:
                    return new App.Models.GachaCategory();
                case 3440987252:
                    return new App.Models.GachaCost();
                case 1143317929:
                    return new App.Models.GachaReceivedContent();
                case 3821219796:
                    return new App.Models.GachaResult();
                // 62431526 builds BP and 3160078196 builds AP. The two short names differ by one
                // letter but their ids are unrelated, so swapping the numbers here would build the
                // other class for ids that ObjectToTypeId produced for AP or BP.
                case 3160078196:
                    return new App.Models.AP();
                case 62431526:
                    return new App.Models.BP();
                case 459674762:
                    return new App.Models.GameUser();
                case 3312846043:
                    return new App.Models.Gold();
                case 405786351:
                    return new App.Models.ChangeGuildResult();
                case 529303473:
                    return new App.Models.CreateGuildRequestParameter();
                case 1340957359:
                    return new App.Models.CreateGuildResult();
                case 4087410305:
                    return new App.Models.DeleteGuildMemberResult();
                case 200651887:
                    return new App.Models.DeleteGuildResult();
                // Labels are matched by value, not by position, so moving this case higher or
                // lower leaves every result unchanged. Grouping related models together, as here,
                // has no effect on lookup.
                case 1411652157:
                    return new App.Models.Guild();
                case 660671417:
                    return new App.Models.AllRefuseGuildEntryResult();
                case 1337699801:
                    return new App.Models.ApproveGuildEntryResult();
                case 2071976364:
                    return new App.Models.EntryGameUser();
                case 1134663694:
                    return new App.Models.EntryGameUserList();
                case 490133368:
                    return new App.Models.RefuseGuildEntryResult();
                case 2770528247:
                    return new App.Models.GuildHistory();
                case 432397880:
                    return new App.Models.GuildHistoryList();
                case 159420233:
                    return new App.Models.GuildIcon();
                case 320294536:
                    return new App.Models.GuildIconList();
                case 3010713592:
                    return new App.Models.AbandonScoutResult();
                case 2788191512:
                    return new App.Models.AllAbandonScoutResult();
                case 2181721397:
                    return new App.Models.RequestScoutParameter();
                case 1978464313:
                    return new App.Models.ScoutedGameUser();
                case 924000161:
                    return new App.Models.ScoutedGameUserList();
                case 2415397694:
                    return new App.Models.ScoutGameUserResult();
                case 3373888875:
                    return new App.Models.GuildMember();
                case 2444740528:
                    return new App.Models.ListableGuild();
                case 2019077183:
                    return new App.Models.Post();
                case 1597935062:
                    return new App.Models.SearchGuild();
                case 2735852340:
                    return new App.Models.SearchGuildList();
                case 1275104008:
                    return new App.Models.UpdateGuildResult();
                case 670262545:
                    return new App.Models.AbandonGuildEntryResult();
                case 4079911661:
                    return new App.Models.AllAbandonGuildEntryResult();
                case 754531848:
                    return new App.Models.EntryGuild();
                case 1172966027:
                    return new App.Models.EntryGuildList();
                case 1184560393:
                    return new App.Models.RequestGuildEntryParameter();
                case 244227621:
                    return new App.Models.RequestGuildEntryResult();
                case 3313982134:
                    return new App.Models.AllRefusedScoutResult();
                case 2570736969:
                    return new App.Models.ApproveScoutResult();
                case 2925028780:
                    return new App.Models.RefusedScoutResult();
                case 2171520742:
                    return new App.Models.ScoutedGuild();
                case 1372859437:
                    return new App.Models.ScoutedGuildList();
                case 2432651438:
                    return new App.Models.EquipmentSaleResponseItem();
                case 148888286:
                    return new App.Models.ListableHavingItem();
                case 4016630414:
                    return new App.Models.ListableItem();
                case 1819270187:
                    return new App.Models.ListableItemDrop();
                case 1821101318:
                    return new App.Models.SelectableEquipment();
                case 542715426:
                    return new App.Models.SelectableItem();
                case 714486170:
                    return new App.Models.SelectableUnit();
                case 3822222754:
                    return new App.Models.SelectionTicketContents();
                case 4062176426:
                    return new App.Models.SelectionTicketDetail();
                case 1439338100:
                    return new App.Models.SelectionTicketResult();
                case 2242617420:
                    return new App.Models.CharacterAcquisition();
                case 649588621:
                    return new App.Models.CharacterLibraryContent();
                case 605669990:
                    return new App.Models.EquipmentLibraryContent();
                case 3750213699:
                    return new App.Models.HavingLoginBonus();
                case 1263905562:
                    return new App.Models.HavingLoginBonusResult();
                case 383166569:
                    return new App.Models.HavingLoginBonusReward();
                case 831091026:
                    return new App.Models.LoginBonus();
                case 568124689:
                    return new App.Models.LoginBonusReward();
                case 514535031:
                    return new App.Models.Mana();
                case 1292296279:
                    return new App.Models.ListableMatch();
                case 1294136458:
                    return new App.Models.MatchPlayer();
                case 557282128:
                    return new App.Models.CharacterMessage();
                case 4050660166:
                    return new App.Models.Messages();
                case 1769935444:
                    return new App.Models.MyPageMessages();
                case 4077282851:
                    return new App.Models.EventMissionList();
                case 3832122700:
                    return new App.Models.Mission();
                case 2369727209:
                    return new App.Models.MissionList();
                case 301160675:
                    return new App.Models.MissionMaster();
                case 1291405292:
                    return new App.Models.MissionReward();
                case 3477671267:
                    return new App.Models.HavingMypageScenarioResult();
                case 4137455065:
                    return new App.Models.MypageBanner();
                case 4239869769:
                    return new App.Models.MypageCharacter();
                case 293292969:
                    return new App.Models.MypageCharacterVoice();
                case 256413700:
                    return new App.Models.MypageScenario();
                case 1369907549:
                    return new App.Models.Mypage();
                case 1455206641:
                    return new App.Models.NotificationSummary();
                case 3154892907:
                    return new App.Models.Formation();
                case 1622249416:
                    return new App.Models.Party();
                case 1522479226:
                    return new App.Models.UnitSlot();
                case 303578955:
                    return new App.Models.ConfirmGooglePlayPaymentParameter();
                case 1009376630:
                    return new App.Models.ConfirmGooglePlayPaymentResult();
                case 1824351610:
                    return new App.Models.ReceiveAppStorePaymentParameter();
                case 337460274:
                    return new App.Models.ReceiveTorvatraGamesPaymentParameter();
                case 3763336355:
                    return new App.Models.ReceiveGooglePlayPaymentParameter();
                case 3020823786:
                    return new App.Models.ReceivePaymentResult();
                case 1319074353:
                    return new App.Models.Present();
                case 1196603602:
                    return new App.Models.PresentContent();
                case 3939580556:
                    return new App.Models.PresentLog();
                case 3126716031:
                    return new App.Models.ReceivedContentCharacter();
                case 4006034466:
                    return new App.Models.ReceivedContentEquipment();
                case 2710894418:
                    return new App.Models.ReceivedContentItem();
                case 2219807256:
                    return new App.Models.ReceivedPresent();
                case 28931786:
                    return new App.Models.SocketHost();
                case 420678975:
                    return new App.Models.Achievement();
                case 3501291444:
                    return new App.Models.AdmissionCondition();
                case 3402497388:
                    return new App.Models.AdmissionConsume();
                case 1344633281:
                    return new App.Models.ChallengeLimit();
                case 1185940880:
                    return new App.Models.Chapter();
                case 135297448:
                    return new App.Models.ListableChapter();
                case 1350611257:
                    return new App.Models.ListableWorld();
                case 767648571:
                    return new App.Models.OpenTimeLimit();
                case 502256020:
                    return new App.Models.Quest();
                case 2763145809:
                    return new App.Models.QuestBattle();
                case 325315991:
                    return new App.Models.QuestEpisode();
                case 89488138:
                    return new App.Models.QuestMana();
                case 3352782126:
                    return new App.Models.Reward();
                // The parameter block starting here mirrors the one in ObjectToTypeId: 861228754
                // builds an AuthParameter here, just as an AuthParameter is mapped to 861228754
                // there. A number edited on one side has to be edited on the other.
                case 861228754:
                    return new App.Models.AuthParameter();
                case 2629468254:
                    return new App.Models.BeginBattleParameter();
                case 2846833685:
                    return new App.Models.BeginBoutParameter();
                case 3623522443:
                    return new App.Models.BeginMatchParameter();
                case 1990421108:
                    return new App.Models.BPRecoverParameter();
                case 222151739:
                    return new App.Models.BreakLimitCharacterParameter();
                case 242831409:
                    return new App.Models.CharacterGetParameter();
                case 1369044833:
                    return new App.Models.CharacterSeeParameter();
                case 962275437:
                    return new App.Models.EndBattleParameter();
                case 2510892887:
                    return new App.Models.EnhancementUnitParameter();
                case 1467247057:
                    return new App.Models.EquipLockParameter();
                case 408942254:
                    return new App.Models.EquipmentAttachDetachParameter();
                case 1452115902:
                    return new App.Models.EquipmentEnhanceParameter();
                case 3167678927:
                    return new App.Models.EquipmentSeeParameter();
                case 722527101:
                    return new App.Models.EquipmentSellParameter();
                case 4280773669:
                    return new App.Models.FriendDeleteParameter();
                case 728236454:
                    return new App.Models.FriendGreetingParameter();
                case 3351566808:
                    return new App.Models.FriendGreetingReceiveParameter();
                case 3529989810:
                    return new App.Models.FriendRequestApproveParameter();
                case 2629967632:
                    return new App.Models.FriendRequestDeleteParameter();
                case 1303283230:
                    return new App.Models.FriendRequestParameter();
                case 4175000812:
                    return new App.Models.FriendSearchParameter();
                case 3384839977:
                    return new App.Models.MissionReceiveRewardParameter();
                case 4119235695:
                    return new App.Models.PartyUpdateParameter();
                case 3453306671:
                    return new App.Models.PostUserNameParameter();
                case 3951791576:
                    return new App.Models.QuestEpisodeProgressParameter();
                case 4036361981:
                    return new App.Models.ReceivePresentParameter();
                case 3328538317:
                    return new App.Models.SearchUserParameter();
                case 175228981:
                    return new App.Models.SelectableItemParameter();
                case 2868379991:
                    return new App.Models.SellCharacterParameter();
                case 1434867602:
                    return new App.Models.TransferEtherItemParameter();
                case 2358576635:
                    return new App.Models.TransferEtherParameter();
                case 547763779:
                    return new App.Models.UpdateLockCharacterParameter();
                case 690046582:
                    return new App.Models.UpdateUserBirthParameter();
                case 651699795:
                    return new App.Models.UserCreateParameter();
                case 3698718952:
                    return new App.Models.BeginBattleResult();
                case 2584969904:
                    return new App.Models.BeginBoutResult();
                case 1361862235:
                    return new App.Models.BeginMatchResult();
                case 13927116:
                    return new App.Models.BreakLimitCharacterResult();
                case 4122212956:
                    return new App.Models.ContinueResult();
                case 1413693230:
                    return new App.Models.EndBattleResult();
                case 399521079:
                    return new App.Models.EndMatchResult();
                case 3776982571:
                    return new App.Models.EnhancementEquipmentResult();
                case 3089749031:
                    return new App.Models.EnhancementUnitResult();
                case 2363818343:
                    return new App.Models.EvolutionUnitResult();
                case 307850712:
                    return new App.Models.FriendApplicantResult();
                case 3639490323:
                    return new App.Models.FriendSearchResult();
                case 3603058997:
                    return new App.Models.GetProgressResult();
                case 3242965496:
                    return new App.Models.QuestEpisodeProgressResult();
                case 947347962:
                    return new App.Models.ReceivePresentResult();
                case 3538257737:
                    return new App.Models.RecommendUserListResult();
                case 2953668099:
                    return new App.Models.SellCharacterResult();
                case 4098573434:
                    return new App.Models.SellEquipmentResult();
                case 3327012476:
                    return new App.Models.ShopBuyResult();
                case 2813999645:
                    return new App.Models.TransferResult();
                case 621320075:
                    return new App.Models.CharacterEpisode();
                case 3609358433:
                    return new App.Models.CharacterEpisodeReadResult();
                case 1330209411:
                    return new App.Models.CharacterScenario();
                case 4044250777:
                    return new App.Models.EpisodeReward();
                case 952127410:
                    return new App.Models.EventEpisode();
                case 3689998559:
                    return new App.Models.EventScenario();
                case 3030225636:
                    return new App.Models.MainEpisode();
                case 2590662790:
                    return new App.Models.MainScenario();
                case 2589794967:
                    return new App.Models.NewOpenCharacterEpisode();
                case 1452977755:
                    return new App.Models.Scenario();
                case 1886721120:
                    return new App.Models.SideScenario();
                case 2126205804:
                    return new App.Models.CheckSalesItemResult();
                case 918029817:
                    return new App.Models.Ether();
                case 2896572848:
                    return new App.Models.TransferRate();
                case 951432694:
                    return new App.Models.Advertising();
                case 1829947565:
                    return new App.Models.Badge();
                case 3576573634:
                    return new App.Models.BoughtContent();
                case 2698623917:
                    return new App.Models.Pricing();
                case 31941049:
                    return new App.Models.SalesItem();
                case 2774696411:
                    return new App.Models.SalesLimit();
                case 3218760326:
                    return new App.Models.ShowCase();
                case 3969868556:
                    return new App.Models.Skill();
                case 2065757294:
                    return new App.Models.SubCurrency();
                case 1859601004:
                    return new App.Models.SubTutorial();
                case 615789949:
                    return new App.Models.ListableSupportUserCandidate();
                case 2209801969:
                    return new App.Models.SupportUsageResult();
                case 2399692227:
                    return new App.Models.Telop();
                case 654420300:
                    return new App.Models.Tutorial();
                case 4003022536:
                    return new App.Models.Character();
                case 1058226457:
                    return new App.Models.LevelTable();
                // 4293347594, near the top of the uint range, builds ListableCharacter. It works
                // like any small id, because the uint parameter holds the full range without sign
                // issues.
                case 4293347594:
                    return new App.Models.ListableCharacter();
                case 2639408791:
                    return new App.Models.CharacterFlavor();
                case 1382358209:
                    return new App.Models.CharacterGroupMaster();
                case 2289247690:
                    return new App.Models.CharacterStatusMaster();
                case 1421687631:
                    return new App.Models.PersonGroupMaster();
                case 1751639552:
                    return new App.Models.Relic();
                case 4039367615:
                    return new App.Models.StatusIntParameterMaster();
                case 2713263694:
                    return new App.Models.StatusRateParameterMaster();
                case 2335977670:
                    return new App.Models.NewCharacter();
                case 3736443168:
                    return new App.Models.NewEpisode();
                case 2305101461:
                    return new App.Models.CharacterVoicePattern();
                case 1708509719:
                    return new App.Models.CharacterStatus();
                case 1986372174:
                    return new App.Models.ListableCharacterStatus();
                case 2905342741:
                    return new App.Models.ListableUnit();
                case 509164005:
                    return new App.Models.ListableUnitDrop();
                case 2831557538:
                    return new App.Models.PickupUnit();
                case 4139333035:
                    return new App.Models.Unit();
                case 424975125:
                    return new App.Models.UnitEquipment();
                case 2720205306:
                    return new App.Models.HavingSpecialUserIcon();
                case 1401728369:
                    return new App.Models.HavingUserIcon();
                case 1939230940:
                    return new App.Models.SpecialUserIcon();
                case 1452228542:
                    return new App.Models.SpecialUserIconEffect();
                case 468491028:
                    return new App.Models.UserIcon();
                case 505759654:
                    return new App.Models.UserProfile();
                // Word is the last label. An id that matches nothing up to here leaves the switch
                // without returning any object.
                case 1144405195:
                    return new App.Models.Word();
            }
            
            // Reached when no label matched, including 0 and any id for a class missing from this
            // switch. The switch has no default label, so control falls out of it to this throw
            // instead of returning null.
            throw new IllegalTypeObjectException("unknown type id");
        }
    }
}
