/*
 * Adapts typed enum reads to an untyped signature. Each static method takes the current value as a
 * plain object plus a ProtoReader, converts it to one specific nested enum type from App.Models,
 * and passes that enum to the matching Read overload. A null value is replaced by the enum's
 * default, so the Read overload is always called with a real enum value. All the methods follow
 * this same shape and differ only in the enum type. The class derives from the protobuf-net
 * TypeModel and ends with a public parameterless constructor.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// A non-null value is unboxed to Achievement.Status, so overload resolution picks the Read for
    /// that enum. For null, the call uses default(Status), which is the value whose number is 0,
    /// even when the enum declares no member with that number. Example: null gives Read((Status)0,
    /// reader), while a boxed Status member is passed through unchanged.
    /// </summary>
    internal static object _3(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.Achievement.Status)value, reader); } return Read(default(App.Models.Achievement.Status), reader); }
    /// <summary>
    /// Whatever Read returns is handed back typed as object, so a value-type result is boxed and
    /// the caller must cast it back to use it.
    /// </summary>
    internal static object _13(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.AnnounceBannerInfo.Kind)value, reader); } return Read(default(App.Models.AnnounceBannerInfo.Kind), reader); }
    /// <summary>
    /// The null check has to come before the cast, because unboxing null to an enum such as
    /// BeginBattleResult.Difficulty throws NullReferenceException; the default branch avoids that.
    /// </summary>
    internal static object _42(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.BeginBattleResult.Difficulty)value, reader); } return Read(default(App.Models.BeginBattleResult.Difficulty), reader); }
    internal static object _63(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.CharacterEpisode.Kind)value, reader); } return Read(default(App.Models.CharacterEpisode.Kind), reader); }
    internal static object _67(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.CharacterGetParameter.CharacterFilterType)value, reader); } return Read(default(App.Models.CharacterGetParameter.CharacterFilterType), reader); }
    /// <summary>
    /// Each enum type gets its own method because the cast and the default are fixed per type. The
    /// three CharacterGroupMaster readers differ only in which nested enum they name.
    /// </summary>
    internal static object _69(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.CharacterGroupMaster.Element)value, reader); } return Read(default(App.Models.CharacterGroupMaster.Element), reader); }
    internal static object _70(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.CharacterGroupMaster.MaterialType)value, reader); } return Read(default(App.Models.CharacterGroupMaster.MaterialType), reader); }
    internal static object _71(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.CharacterGroupMaster.UnitType)value, reader); } return Read(default(App.Models.CharacterGroupMaster.UnitType), reader); }
    internal static object _109(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.Effect.ParameterType)value, reader); } return Read(default(App.Models.Effect.ParameterType), reader); }
    internal static object _112(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.EndBattleResult.NoticeType)value, reader); } return Read(default(App.Models.EndBattleResult.NoticeType), reader); }
    /// <summary>
    /// The lower-case enum name equipmentSiteType is used exactly as declared; the method follows
    /// the same null-to-default rule as the others.
    /// </summary>
    internal static object _133(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.EquipmentGroupMaster.equipmentSiteType)value, reader); } return Read(default(App.Models.EquipmentGroupMaster.equipmentSiteType), reader); }
    internal static object _149(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.EventLimitedQuest.EventPeriod)value, reader); } return Read(default(App.Models.EventLimitedQuest.EventPeriod), reader); }
    internal static object _188(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.GachaCategory.GachaKind)value, reader); } return Read(default(App.Models.GachaCategory.GachaKind), reader); }
    internal static object _190(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.GachaCost.CostKind)value, reader); } return Read(default(App.Models.GachaCost.CostKind), reader); }
    /// <summary>
    /// GachaResult has two readers, one per nested enum. GachaResult.GachaKind here is a separate
    /// type from GachaCategory.GachaKind, which _188 reads, so each needs its own cast and default.
    /// </summary>
    internal static object _193(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.GachaResult.GachaKind)value, reader); } return Read(default(App.Models.GachaResult.GachaKind), reader); }
    internal static object _194(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.GachaResult.GachaTimesType)value, reader); } return Read(default(App.Models.GachaResult.GachaTimesType), reader); }
    internal static object _201(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.Guild.ActivityTime)value, reader); } return Read(default(App.Models.Guild.ActivityTime), reader); }
    internal static object _202(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.Guild.PlayStyle)value, reader); } return Read(default(App.Models.Guild.PlayStyle), reader); }
    internal static object _206(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.GuildIcon.IconType)value, reader); } return Read(default(App.Models.GuildIcon.IconType), reader); }
    internal static object _219(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.LimitedQuest.CardStatus)value, reader); } return Read(default(App.Models.LimitedQuest.CardStatus), reader); }
    internal static object _229(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.ListableItem.ItemCategory)value, reader); } return Read(default(App.Models.ListableItem.ItemCategory), reader); }
    internal static object _238(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.LoginBonusReward.ItemType)value, reader); } return Read(default(App.Models.LoginBonusReward.ItemType), reader); }
    /// <summary>
    /// Mana.ManaType and QuestMana.ManaType, the latter read by _286, are distinct nested types
    /// despite the shared name, so the two methods are not interchangeable.
    /// </summary>
    internal static object _243(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.Mana.ManaType)value, reader); } return Read(default(App.Models.Mana.ManaType), reader); }
    internal static object _251(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.MissionReward.ContentType)value, reader); } return Read(default(App.Models.MissionReward.ContentType), reader); }
    internal static object _263(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.OpenTimeLimit.KeyType)value, reader); } return Read(default(App.Models.OpenTimeLimit.KeyType), reader); }
    internal static object _271(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.Post.PostType)value, reader); } return Read(default(App.Models.Post.PostType), reader); }
    internal static object _275(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.PresentContent.PresentType)value, reader); } return Read(default(App.Models.PresentContent.PresentType), reader); }
    internal static object _278(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.Pricing.PaidType)value, reader); } return Read(default(App.Models.Pricing.PaidType), reader); }
    internal static object _283(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.QuestEpisodeProgressParameter.EpisodeProgressType)value, reader); } return Read(default(App.Models.QuestEpisodeProgressParameter.EpisodeProgressType), reader); }
    internal static object _286(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.QuestMana.ManaType)value, reader); } return Read(default(App.Models.QuestMana.ManaType), reader); }
    internal static object _293(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.ReceivedPresent.ReceivedPresentType)value, reader); } return Read(default(App.Models.ReceivedPresent.ReceivedPresentType), reader); }
    internal static object _307(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.SalesItem.ItemType)value, reader); } return Read(default(App.Models.SalesItem.ItemType), reader); }
    internal static object _308(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.SalesItem.TransferType)value, reader); } return Read(default(App.Models.SalesItem.TransferType), reader); }
    internal static object _310(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.SalesLimit.ResetType)value, reader); } return Read(default(App.Models.SalesLimit.ResetType), reader); }
    internal static object _318(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.SearchGuild.JoinStatus)value, reader); } return Read(default(App.Models.SearchGuild.JoinStatus), reader); }
    /// <summary>
    /// SelectableItemParameter.Type is a nested enum named Type. Because the name is fully
    /// qualified, the cast and default refer to it and not to System.Type.
    /// </summary>
    internal static object _324(object value, ProtoReader reader) { if (value != null) { return Read((App.Models.SelectableItemParameter.Type)value, reader); } return Read(default(App.Models.SelectableItemParameter.Type), reader); }
    /// <summary>
    /// The empty public constructor lets callers create the serializer with new; only the base
    /// TypeModel constructor does any setup. The static reader methods above need no instance at
    /// all.
    /// </summary>
    public ProtoSerializer() { }
}
