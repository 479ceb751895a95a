// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"EndBattleResult")]
    public partial class EndBattleResult : IExtensible
    {
        /// <summary>
        /// before and after are two GameUser values carried together in one message under tags 1
        /// and 2.
        /// </summary>
        [ProtoMember(1, Name = @"before")]
        public GameUser before { get; set; }

        [ProtoMember(2, Name = @"after")]
        public GameUser after { get; set; }

        [ProtoMember(3, Name = @"achievements")]
        public List<Achievement> achievements { get; set; } = new List<Achievement>();

        [ProtoMember(4, Name = @"completeReward")]
        public Reward completeReward { get; set; }

        [ProtoMember(5, Name = @"overHavingChara")]
        public bool overHavingChara { get; set; }

        [ProtoMember(6, Name = @"overHavingEquip")]
        public bool overHavingEquip { get; set; }

        [ProtoMember(7, Name = @"overHavingItem")]
        public bool overHavingItem { get; set; }

        /// <summary>
        /// Tags jump from 7 to 10 and from 15 to 21; only the numbers decide which field a value
        /// lands in, so the gaps are not filled by position.
        /// </summary>
        [ProtoMember(10, Name = @"showNextEpisode")]
        public bool showNextEpisode { get; set; }

        [ProtoMember(11, Name = @"nextStoryQuestID")]
        public uint nextStoryQuestID { get; set; }

        /// <summary>
        /// The three drop lists start empty, so a result with no drops of one kind still gives a
        /// non-null list for it.
        /// </summary>
        [ProtoMember(12, Name = @"droppedCharacters")]
        public List<ListableUnitDrop> droppedCharacters { get; set; } = new List<ListableUnitDrop>();

        [ProtoMember(13, Name = @"droppedEquipments")]
        public List<EquipmentDrop> droppedEquipments { get; set; } = new List<EquipmentDrop>();

        [ProtoMember(14, Name = @"droppedItems")]
        public List<ListableItemDrop> droppedItems { get; set; } = new List<ListableItemDrop>();

        [ProtoMember(15, Name = @"droppedGold")]
        public uint droppedGold { get; set; }

        /// <summary>
        /// notices is a repeated enum, so one result can carry several notices in order, including
        /// the same notice more than once.
        /// </summary>
        [ProtoMember(21, Name = @"notices")]
        public List<NoticeType> notices { get; set; } = new List<NoticeType>();

        [ProtoContract(Name = @"NoticeType")]
        public enum NoticeType
        {
            /// <summary>
            /// Numbers 1, 2, 3 and 99 each carry two names, so each pair is one C# value: NEW_UNIT
            /// == NEW_EVENT_STORY_ARCHIVE_UNLOCKED is true, and a switch cannot hold case labels
            /// for both.
            /// </summary>
            [ProtoEnum(Name = @"NEW_EVENT_STORY_ARCHIVE_UNLOCKED")] NEW_EVENT_STORY_ARCHIVE_UNLOCKED = 1,
            [ProtoEnum(Name = @"NEW_UNIT")] NEW_UNIT = 1,
            [ProtoEnum(Name = @"NEW_EVENT_MISSION_UNLOCKED")] NEW_EVENT_MISSION_UNLOCKED = 2,
            [ProtoEnum(Name = @"NEW_EQUIPMENT")] NEW_EQUIPMENT = 2,
            [ProtoEnum(Name = @"SHOW_NOTICE_WHEN_FIRST_CLEARED")] SHOW_NOTICE_WHEN_FIRST_CLEARED = 3,
            [ProtoEnum(Name = @"NEW_ITEM")] NEW_ITEM = 3,
            [ProtoEnum(Name = @"SHOW_ACHIEVEMENT_NOTICE")] SHOW_ACHIEVEMENT_NOTICE = 99,
            [ProtoEnum(Name = @"OTHER")] OTHER = 99
        }

        /// <summary>
        /// Keeps fields whose tags this class does not declare, created on request by
        /// GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
