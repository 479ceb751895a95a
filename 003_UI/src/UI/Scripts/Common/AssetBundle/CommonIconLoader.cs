/*
 * Resolves UI icon sprites from one shared common-icon asset bundle. Each public static method
 * turns a domain value, a numeric ID or a fixed constant into an asset name and returns the load
 * as an observable. Enum and integer inputs become a four-letter prefix plus a zero-padded number,
 * which is then placed into a per-category name format. String overloads take an ID that already
 * carries its prefix. Parameterless shortcuts pass the constants below to those string overloads.
 * Most loaders answer None, 0, null or empty with an empty observable instead of a request, and
 * the bulk loaders walk every enum value and join the requests into one Unit stream.
 */
using System;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using UI.Scripts.UIEnum;
using UniRx;

using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Extensions;
using UnityEngine;
using Program.Scripts.Domains.Item;
using BattleStage.Scripts.Domain.Item;

namespace UI.Scripts.Common.AssetBundle
{
    public class CommonIconLoader:BaseLoader
    {
        /// <summary>
        /// The IDs from here through EQUIPPED_ICON_ID go to LoadThumbnailAttachmentIcon(string), so
        /// this one becomes the asset name CharaEquipThumbnail_Coth0001.
        /// </summary>
        private const string FRIEND_ICON_ID = "Coth0001";

        private const string SUPPORT_ICON_ID = "Coth0002";

        private const string LOCK_ICON_ID = "Coth0003";

        private const string NEW_ICON_THUMBNAIL_ID = "Coth0004";

        private const string IN_ORGANIZATION_ICON_ID = "Coth0005";

        private const string REMOVE_UNIT_ICON_ID = "Coth0006";

        private const string MAX_ICON_ID = "Coth0007";

        private const string MIN_ICON_ID = "Coth0008";

        private const string EQUIPPED_ICON_ID = "Coth0009";

        /// <summary>
        /// The Itm IDs below are placed in the CurrencyIcon_ format, except ETHER_ICON_ID, which
        /// goes through EvolutionItemIcon_. The public ones can also be passed to the string
        /// loaders from other classes.
        /// </summary>
        public const string GOLD_COMMON_ICON_ID = "Itm0001";

        public const string SUB_CURRENCY_ICON_ID = "Itm0002";

        public const string MAIN_CURRENCY_ICON_ID = "Itm0003";

        private const string ETHER_ICON_ID = "Itm0023";

        public const string ARENA_ICON_ID = "Itm0026";

        private const string GUILD_ICON_ID = "Itm0027";

        private const string MONEY_ICON_ID = "Itm0028";

        /// <summary>
        /// The Othe IDs below share a prefix but not a format. The shortcut that uses each ID
        /// decides whether it is wrapped as OtherIcon_, CommonGuildIcon_, UserInformationIcon_,
        /// CommonQuestIcon_ or CommonButtonIcon_.
        /// </summary>
        private const string NOTICE_ICON_ID = "Othe0002";

        private const string NEW_ICON_ID = "Othe0003";

        private const string RESOURCE_ID_OF_ARROW_ICON_INFORMATION = "Othe0004";

        private const string SETTING_COMMON_ICON_ID = "Othe0005";

        /// <summary>
        /// This has the same value as SETTING_COMMON_ICON_ID, and both go through
        /// LoadOtherIconImage, so LoadSettingIconImage and LoadGuildIconSettingIcon request the
        /// same asset, OtherIcon_Othe0005.
        /// </summary>
        private const string SETTING_ICON_ID = "Othe0005";

        private const string UNREAD_ICON_ID = "Othe0006";

        private const string BEGINNER_ICON_ID = "Othe0007";

        private const string RESOURCE_ID_OF_SP_OPEN_ICON = "Othe0010";

        private const string CLEAR_ICON_ID = "Othe0011";

        private const string PARTNER_ICON_ID = "Othe0012";

        private const string USER_INFORMATION_BP_ICON_ID = "Othe0019";

        private const string GUILD_NAME_COMMON_ICON_ID = "Othe0020";

        private const string GUILD_MEMBER_COMMON_ICON_ID = "Othe0021";

        /// <summary>
        /// This has the same value as GUILD_MEMBER_COMMON_ICON_ID, and both go through
        /// LoadGuildCommonIconImage, so LoadPersonalIconImage and LoadGuildMemberIcon both resolve
        /// to CommonGuildIcon_Othe0021.
        /// </summary>
        private const string PERSONAL_USER_ICON_ID = "Othe0021";

        private const string QUEST_PARTY_BUTTON_ICON_ID = "Othe0022";

        private const string ARENA_PARTY_BUTTON_ICON_ID = "Othe0023";

        private const string RECEIVED_ICON_ID = "Othe0025";

        private const string NOTICE_ARROW_ICON_ID = "Othe0026";

        private const string PARTY_LEADER_ICON_ID = "Othe0027";

        private const string PARTY_SUB_ICON_ID = "Othe0028";

        private const string ACQURED_ICON_ID = "Othe0031";

        /// <summary>
        /// Every loader in this class reads from this one bundle; only the asset name inside it
        /// changes.
        /// </summary>
        private const string ASSET_BUNDLE_NAME = "icon/icon_common";

        /// <summary>
        /// Each *_FORMAT below has a single {0} slot that receives the prefixed ID. For example,
        /// ParameterIcon_{0} with Upic0003 gives ParameterIcon_Upic0003.
        /// </summary>
        private const string PARAMETER_ICON_RESOURCE_FORMAT = "ParameterIcon_{0}";

        private const string MANA_ICON_RESOURCE_FORMAT = "ManaIcon_{0}";

        private const string WORLD_ICON_RESOURCE_FORMAT = "WorldIcon_{0}";

        private const string UNIT_TYPE_ICON_RESOURCE_FORMAT = "UnitTypeIcon_{0}";

        private const string EQUIPMENT_TYPE_ICON_RESOURCE_FORMAT = "EquipTypeIcon_{0}";

        private const string THUMBNAIL_ATTACHMENT_ICON_RESOURCE_FORMAT = "CharaEquipThumbnail_{0}";
        
        private const string DROP_CRYSTAL_RESOURCE_FORMAT = "DropCrystalImage_{0}";

        private const string EVOLUTION_ITEM_ICON_RESOURCE_FORMAT = "EvolutionItemIcon_{0}";
        
        private const string CURRENCY_ICON_RESOURCE_FORMAT = "CurrencyIcon_{0}";

        private const string CURRENCY_HEADER_ICON_RESOURCE_FORMAT = "CurrencyHeaderIcon_{0}";

        private const string GUILD_POST_ICON_RESOURCE_FORMAT = "GuildPostIcon_{0}";

        private const string GUILD_COMMON_ICON_RESOURCE_FORMAT = "CommonGuildIcon_{0}";

        private const string USER_INFORMATION_ICON_RESOURCE_FORMAT = "UserInformationIcon_{0}";

        private const string OTHER_ICON_RESOURCE_FORMAT = "OtherIcon_{0}";

        private const string QUEST_COMMON_ICON_RESOURCE_FORMAT = "CommonQuestIcon_{0}";

        private const string BEGINNER_IMAGE_RESOURCE_FORMAT = "BeginnerImage_{0}";

        private const string COMMON_BUTTON_ICON_RESOURCE_FORMAT = "CommonButtonIcon_{0}";
        
        /// <summary>
        /// This name is used as it stands, with no ID or format applied.
        /// </summary>
        private const string VOICE_MARK_ICON_RESOURCE_NAME = "Common_VoiceIcon";

        // ステータスパラメーター(力、魔力とかのパラ)のアイコンをロード。
        public static IObservable<UnityEngine.Sprite> LoadParameterIconImage(CharacterStatusParameterType type)
        {
            // None has no icon. The caller gets an observable that completes without a sprite, and
            // no bundle request is made.
            if(type == CharacterStatusParameterType.None)
            {
                return Observable.Empty<Sprite>();
            }
            // The enum's numeric value is zero-padded to at least four digits: 3 gives Upic0003.
            // D4 sets only a minimum width, so 12345 gives Upic12345.
            var resourceID = $"Upic{(int) type:D4}";
            return Load(ASSET_BUNDLE_NAME, string.Format(PARAMETER_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<Unit> LoadParameterIconImages()
        {
            // Every CharacterStatusParameterType value is requested, None included; None
            // short-circuits to an empty stream in the single loader.
            var types = Enum.GetValues(typeof(CharacterStatusParameterType)).Cast<CharacterStatusParameterType>();
            // The per-value requests are joined with WhenAll and converted to Unit, so callers
            // wait on the batch and never receive the sprites themselves.
            return Observable.WhenAll(types.Select(LoadParameterIconImage)).AsUnitObservable();
        }


        public static IObservable<UnityEngine.Sprite> LoadManaIconImage(ManaType type)
        {
            // ToResourceID on ManaType supplies the whole prefixed ID. There is no None or zero
            // check here, so every ManaType value is turned into a request.
            return Load(ASSET_BUNDLE_NAME, string.Format(MANA_ICON_RESOURCE_FORMAT, type.ToResourceID()));
        }

        public static IObservable<Unit> LoadManaIconImages()
        {
            var types = Enum.GetValues(typeof(ManaType)).Cast<ManaType>();
            return Observable.WhenAll(types.Select(LoadManaIconImage)).AsUnitObservable();
        }

        /// <summary>
        /// The Element is first converted to a ManaType by ManaTypeFactory.Cast, so the asset name
        /// depends only on the ManaType it maps to.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadManaIconImage(Element type)
        {
            return LoadManaIconImage(ManaTypeFactory.Cast(type));
        }

        public static IObservable<UnityEngine.Sprite> LoadWorldIconImage(WorldType type)
        {
            // There is no sentinel check: every WorldType value becomes a request, and a value of
            // 0 would give WorldIcon_Uwic0000.
            var resourceID = $"Uwic{(int) type:D4}";
            return Load(ASSET_BUNDLE_NAME, string.Format(WORLD_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<UnityEngine.Sprite> LoadUnitTypeIconImage(CharacterType type)
        {
            if(type == CharacterType.None)
            {
                return Observable.Empty<Sprite>();
            }
            // The ID string comes from CharacterTypeExtension.ToResourceIDString rather than
            // inline padding, so its shape is defined there.
            var resourceID = CharacterTypeExtension.ToResourceIDString(type);
            return Load(ASSET_BUNDLE_NAME, string.Format(UNIT_TYPE_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<Unit> LoadUnitTypeIconImages()
        {
            var types = Enum.GetValues(typeof(CharacterType)).Cast<CharacterType>();
            // As with parameters, None is enumerated as well but produces an empty stream instead
            // of a load.
            return Observable.WhenAll(types.Select(LoadUnitTypeIconImage)).AsUnitObservable();
        }


        public static IObservable<UnityEngine.Sprite> LoadEquipmentTypeIconImage(EquipType type)
        {
            if(type == EquipType.None)
            {
                return Observable.Empty<Sprite>();
            }
            // One is added before padding, so the asset number is one higher than the enum value.
            // An EquipType of value 2 gives Eqty0003 and the asset EquipTypeIcon_Eqty0003.
            var resourceID = $"Eqty{(int)type + 1:D4}";
            return Load(ASSET_BUNDLE_NAME, string.Format(EQUIPMENT_TYPE_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<Unit> LoadEquipmentTypeIconImages()
        {
            var types = Enum.GetValues(typeof(EquipType)).Cast<EquipType>();
            return Observable.WhenAll(types.Select(LoadEquipmentTypeIconImage)).AsUnitObservable();
        }


        public static IObservable<UnityEngine.Sprite> LoadThumbnailAttachmentIcon(int resourceID)
        {
            // Zero means there is no attachment icon. Any other value gets the Coth prefix: 9
            // gives CharaEquipThumbnail_Coth0009, the same name the string overload builds from
            // EQUIPPED_ICON_ID.
            if(resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            var resourceIDString = $"Coth{resourceID:D4}";
            return Load(ASSET_BUNDLE_NAME, string.Format(THUMBNAIL_ATTACHMENT_ICON_RESOURCE_FORMAT, resourceIDString));
        }
        
        /// <summary>
        /// This overload takes an ID that already has its prefix, such as the Coth constants above,
        /// and only applies the name format.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadThumbnailAttachmentIcon(string  resourceID)
        {
            if(string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return Load(ASSET_BUNDLE_NAME, string.Format(THUMBNAIL_ATTACHMENT_ICON_RESOURCE_FORMAT, resourceID));
        }

        /// <summary>
        /// The shortcuts from here to LoadEquippedIcon each pass one Coth constant to the string
        /// overload, so each asset name is CharaEquipThumbnail_ followed by that constant.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadFriendIcon()
        {
            return LoadThumbnailAttachmentIcon(FRIEND_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadSupporterIcon()
        {
            return LoadThumbnailAttachmentIcon(SUPPORT_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadLockIcon()
        {
            return LoadThumbnailAttachmentIcon(LOCK_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadNewIconForCommonThumbnailImage()
        {
            return LoadThumbnailAttachmentIcon(NEW_ICON_THUMBNAIL_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadInOrganizationIcon()
        {
            return LoadThumbnailAttachmentIcon(IN_ORGANIZATION_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadRemoveIconImage()
        {
            return LoadThumbnailAttachmentIcon(REMOVE_UNIT_ICON_ID);
        }
        
        public static IObservable<UnityEngine.Sprite> LoadMaxIconImage()
        {
            return LoadThumbnailAttachmentIcon(MAX_ICON_ID);
        }
        
        public static IObservable<UnityEngine.Sprite> LoadMinIconImage()
        {
            return LoadThumbnailAttachmentIcon(MIN_ICON_ID);
        }        
        
        public static IObservable<UnityEngine.Sprite> LoadEquippedIcon()
        {
            return LoadThumbnailAttachmentIcon(EQUIPPED_ICON_ID);
        }


        public static IObservable<UnityEngine.Sprite> LoadDropCrystalIcon(DropItemRarity type)
        {
            if(type == DropItemRarity.None)
            {
                return Observable.Empty<Sprite>();
            }
            // This calls AssetBundleManager.OnLoadAsset directly rather than the inherited Load
            // used by the loaders above. A rarity of value 2 becomes DropCrystalImage_Docr0002.
            var resourceID = $"Docr{(int)type:D4}";
            return AssetBundles.AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, string.Format(DROP_CRYSTAL_RESOURCE_FORMAT, resourceID));
        }
        
        /// <summary>
        /// This takes a full prefixed ID and only applies the EvolutionItemIcon_ format.
        /// LoadEtherIconImage uses it to request EvolutionItemIcon_Itm0023.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadEvolutionItemIcon(string resourceID)
        {
            if(string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundles.AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, string.Format(EVOLUTION_ITEM_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<UnityEngine.Sprite> LoadEtherIconImage()
        {
            return LoadEvolutionItemIcon(ETHER_ICON_ID);
        }

        /// <summary>
        /// The integer form builds Itm plus four digits. LoadCurrencyIconImage(3) and
        /// LoadCurrencyIconImage(MAIN_CURRENCY_ICON_ID) therefore name the same asset,
        /// CurrencyIcon_Itm0003.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadCurrencyIconImage(int resourceID)
        {
            if(resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            var resourceIDString = $"Itm{resourceID:D4}";
            return AssetBundles.AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, string.Format(CURRENCY_ICON_RESOURCE_FORMAT, resourceIDString));
        }
        
        public static IObservable<Sprite> LoadCurrencyIconImageByType(CurrencyType currencyType)
        {
            // Only ArenaPoint and SubCurrency have a mapping. Every other CurrencyType returns an
            // empty stream rather than an error.
            switch (currencyType)
            {
                // Through the shortcuts below, ArenaPoint resolves to CurrencyIcon_Itm0026 and
                // SubCurrency to CurrencyIcon_Itm0002.
                case CurrencyType.ArenaPoint:
                    return LoadArenaIconImage();
                case CurrencyType.SubCurrency:
                    return LoadSubCurrencyIconImage();
                default:
                    return Observable.Empty<Sprite>();
            }
        }

        /// <summary>
        /// This is the string counterpart of the integer overload above. The currency shortcuts
        /// below pass their Itm constants here.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadCurrencyIconImage(string resourceID)
        {
            if(string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundles.AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, string.Format(CURRENCY_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<UnityEngine.Sprite> LoadMainCurrencyIconImage()
        {
            return LoadCurrencyIconImage(MAIN_CURRENCY_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadSubCurrencyIconImage()
        {
            return LoadCurrencyIconImage(SUB_CURRENCY_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadArenaIconImage()
        {
            return LoadCurrencyIconImage(ARENA_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadGuildIconImage() 
        {
            return LoadCurrencyIconImage(GUILD_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadMoneyIconImage()
        {
            return LoadCurrencyIconImage(MONEY_ICON_ID);
        }
        
        public static IObservable<UnityEngine.Sprite> LoadGoldIcon()
        {
	        return LoadCurrencyIconImage(GOLD_COMMON_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadGuildPostIconImage(GuildPost post)
        {
            // None has no rank icon; other posts map to "Guem" plus the zero-padded enum value.
            if(post == GuildPost.None)
            {
                return Observable.Empty<UnityEngine.Sprite>();
            }
            var resourceID = $"Guem{(int) post:D4}";
            // For example, a post of value 1 gives GuildPostIcon_Guem0001.
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(GUILD_POST_ICON_RESOURCE_FORMAT, resourceID));
        }

        /// <summary>
        /// The integer overloads for the guild, user-info, other, quest and button categories all
        /// use the Othe prefix. Here, 20 gives CommonGuildIcon_Othe0020, the name LoadGuildNameIcon
        /// requests.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadGuildCommonIconImage(int resourceID)
        {
            if(resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            var resourceIDString = $"Othe{resourceID:D4}";
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(GUILD_COMMON_ICON_RESOURCE_FORMAT, resourceIDString));
        }

        public static IObservable<UnityEngine.Sprite> LoadGuildCommonIconImage(string resourceID)
        {
            if(string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(GUILD_COMMON_ICON_RESOURCE_FORMAT, resourceID));
        }

        /// <summary>
        /// These three shortcuts go through LoadOtherIconImage, so they resolve to
        /// OtherIcon_Othe0004, OtherIcon_Othe0005 and OtherIcon_Othe0010.
        /// </summary>
        public static IObservable<UnityEngine.Sprite>LoadArrowIconInformationList()
        {
            return LoadOtherIconImage(RESOURCE_ID_OF_ARROW_ICON_INFORMATION);
        }


        public static IObservable<UnityEngine.Sprite> LoadGuildIconSettingIcon()
        {
            return LoadOtherIconImage(SETTING_COMMON_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadSpQuestOpenIcon()
        {
            return LoadOtherIconImage(RESOURCE_ID_OF_SP_OPEN_ICON);
        }

        /// <summary>
        /// The guild name and guild member icons use the CommonGuildIcon_ format, not OtherIcon_,
        /// even though their IDs share the Othe prefix.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadGuildNameIcon()
        {
            return LoadGuildCommonIconImage(GUILD_NAME_COMMON_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadGuildMemberIcon()
        {
            return LoadGuildCommonIconImage(GUILD_MEMBER_COMMON_ICON_ID);
        }

        /// <summary>
        /// Zero short-circuits. A value of 19 gives UserInformationIcon_Othe0019, the same name
        /// LoadUserInfoBPIconImage builds from its constant.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadUserInfoIconImage(int resourceID)
        {
            if(resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            var resourceIDString = $"Othe{resourceID:D4}";
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(USER_INFORMATION_ICON_RESOURCE_FORMAT, resourceIDString));
        }

        public static IObservable<UnityEngine.Sprite> LoadUserInfoIconImage(string resourceID)
        {
            if(string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(USER_INFORMATION_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<UnityEngine.Sprite> LoadUserInfoBPIconImage()
        {
            return LoadUserInfoIconImage(USER_INFORMATION_BP_ICON_ID);
        }

        /// <summary>
        /// The integer and string overloads reach the same asset name by different paths. This one
        /// calls AssetBundleManager.OnLoadAsset directly, while the string overload below goes
        /// through the inherited Load.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadOtherIconImage(int resourceID)
        {
            if(resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            var resourceIDString = $"Othe{resourceID:D4}";
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(OTHER_ICON_RESOURCE_FORMAT, resourceIDString));

        }

        public static IObservable<UnityEngine.Sprite> LoadOtherIconImage(string resourceID)
        {
            if(string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return Load(ASSET_BUNDLE_NAME, string.Format(OTHER_ICON_RESOURCE_FORMAT, resourceID));
        }

        /// <summary>
        /// The shortcuts from here to LoadPartySubIconImage pass Othe constants to the string
        /// overload above and use the OtherIcon_ format. The exception is LoadPersonalIconImage,
        /// which uses the guild format.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadNoticeIconImage()
        {
            return LoadOtherIconImage(NOTICE_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadNoticeArrowIconImage()
        {
            return LoadOtherIconImage(NOTICE_ARROW_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadSettingIconImage()
        {
            return LoadOtherIconImage(SETTING_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadNewIconImage()
        {
            return LoadOtherIconImage(NEW_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadClearIconImage()
        {
            return LoadOtherIconImage(CLEAR_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadBeginnerIconImage()
        {
            return LoadOtherIconImage(BEGINNER_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadPartnerIconImage()
        {
            return LoadOtherIconImage(PARTNER_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadPersonalIconImage()
        {
            return LoadGuildCommonIconImage(PERSONAL_USER_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadUnreadIconImage()
        {
            return LoadOtherIconImage(UNREAD_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadReceivedconImage()
        {
            return LoadOtherIconImage(RECEIVED_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadPartyLeaderIconImage()
        {
            return LoadOtherIconImage(PARTY_LEADER_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadPartySubIconImage()
        {
            return LoadOtherIconImage(PARTY_SUB_ICON_ID);
        }
        
        public static IObservable<UnityEngine.Sprite> LoadVoiceMarkIconImage()
        {
	        // This is the only loader whose asset name is a fixed string and is not built from an
	        // ID.
	        return AssetBundles.AssetBundleManager.OnLoadAsset<Sprite>(ASSET_BUNDLE_NAME, VOICE_MARK_ICON_RESOURCE_NAME);
        }

        /// <summary>
        /// The Othe prefix is used again, but wrapped as CommonQuestIcon_: 31 gives
        /// CommonQuestIcon_Othe0031, the name LoadAcquiredIconImage requests.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadQuestCommonIconImage(int resourceID)
        {
            if(resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            var resourceIDString = $"Othe{resourceID:D4}";
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(QUEST_COMMON_ICON_RESOURCE_FORMAT, resourceIDString));
        }

        public static IObservable<UnityEngine.Sprite> LoadQuestCommonIconImage(string resourceID)
        {
            if(string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(QUEST_COMMON_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<UnityEngine.Sprite> LoadAcquiredIconImage()
        {
            return LoadQuestCommonIconImage(ACQURED_ICON_ID);
        }

        /// <summary>
        /// This integer overload uses a Begi prefix and the BeginnerImage_ format. The
        /// parameterless LoadBeginnerIconImage above loads OtherIcon_Othe0007, so these same-named
        /// overloads reach different asset families.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadBeginnerIconImage(int resourceID)
        {
            if(resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            var resourceIDString = $"Begi{resourceID:D4}";
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(BEGINNER_IMAGE_RESOURCE_FORMAT, resourceIDString));
        }

        public static IObservable<UnityEngine.Sprite> LoadBeginnerIconImage(string resourceID)
        {
            if(string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(BEGINNER_IMAGE_RESOURCE_FORMAT, resourceID));
        }

        /// <summary>
        /// Both CommonButtonIcon_ overloads request through OnLoadAssetWithError instead of
        /// OnLoadAsset, and the two party button shortcuts below take that same path.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadCommonButtonIconImage(int resourceID)
        {
            if(resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }
            var resourceIDString = $"Othe{resourceID:D4}";
            return AssetBundles.AssetBundleManager.OnLoadAssetWithError<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(COMMON_BUTTON_ICON_RESOURCE_FORMAT, resourceIDString));
        }

        public static IObservable<UnityEngine.Sprite> LoadCommonButtonIconImage(string resourceID)
        {
            if(string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundles.AssetBundleManager.OnLoadAssetWithError<UnityEngine.Sprite>(ASSET_BUNDLE_NAME, string.Format(COMMON_BUTTON_ICON_RESOURCE_FORMAT, resourceID));
        }

        /// <summary>
        /// These resolve to CommonButtonIcon_Othe0022 and CommonButtonIcon_Othe0023.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadQuestPartyButtonIconImage()
        {
            return LoadCommonButtonIconImage(QUEST_PARTY_BUTTON_ICON_ID);
        }

        public static IObservable<UnityEngine.Sprite> LoadArenaPartyButtonIconImage()
        {
            return LoadCommonButtonIconImage(ARENA_PARTY_BUTTON_ICON_ID);
        }

        /// <summary>
        /// This loader takes only a full ID and has no integer overload. Passing
        /// GOLD_COMMON_ICON_ID gives CurrencyHeaderIcon_Itm0001, not the CurrencyIcon_Itm0001 that
        /// LoadGoldIcon requests.
        /// </summary>
        public static IObservable<UnityEngine.Sprite> LoadHeaderCurrencyIconImage(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
                return Observable.Empty<UnityEngine.Sprite>();
            return AssetBundles.AssetBundleManager.OnLoadAsset<UnityEngine.Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(CURRENCY_HEADER_ICON_RESOURCE_FORMAT, resourceID)
            );
        }
    }
}
