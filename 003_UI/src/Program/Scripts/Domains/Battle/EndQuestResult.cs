/*
 * Holds and builds the outcome of a finished quest battle. The factory turns the server's
 * EndBattleResult protobuf into an EndQuestResult: the user before and after, achievements, an
 * optional completion reward, the next story quest, capacity flags, dropped items, equipment,
 * characters and notices. The repository's result call uses the enumerable overload, which
 * converts only the first reply.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;
using Program.Scripts.Domains.Reward;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Infrastructures.Factories.Equipment;
using Program.Scripts.Infrastructures.Factories.GameUser;
using Program.Scripts.Infrastructures.Factories.Item;
using ID = Program.Scripts.Domains.Quest.ID;
using Achievement = Program.Scripts.Domains.Quest.QuestBattle.Achievement.Achievement;

namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// Read-only to callers. The drop and notice sequences are whatever the factory passed in, and
    /// the factory passes lazy LINQ queries over the protobuf.
    /// </summary>
    public class EndQuestResult
    {
        public EndQuestResult(
                GameUser.GameUser before,
                GameUser.GameUser after,
                List<Achievement> achievements,
                IReward completeReward,
                bool showNextEpisode,
                ID nextSotryQuestId,
                bool overHavingChara,
                bool overHavingEquip,
                bool overHavingItem,
                IEnumerable<DroppedItem> droppedItems, 
                IEnumerable<DroppedEquipment> equipments, 
                IEnumerable<DroppedCharacter> characters, 
                IEnumerable<NoticeType> notices)
        {

            Before = before;
            After = after;
            Achievements = achievements;
            CompleteReward = completeReward;
            ShowNextEpisode = showNextEpisode;
            NextSotryQuestID = nextSotryQuestId;
            OverHavingChara = overHavingChara;
            OverHavingEquip = overHavingEquip;
            OverHavingItem = overHavingItem;
            DroppedItems = droppedItems;
            DroppedEquipments = equipments;
            DroppedCharacters = characters;
            Notices = notices;
        }


        /// <summary>
        /// Before and After are separate GameUser objects, each built by GameUserFactory from its
        /// own protobuf field.
        /// </summary>
        public GameUser.GameUser Before { get; private set; }
        public GameUser.GameUser After { get; private set; }
        public List<Achievement> Achievements { get; private set; }
        public IReward CompleteReward { get; private set; }
        public bool ShowNextEpisode { get; private set; }
        /// <summary>
        /// Null unless ShowNextEpisode is true, because the factory builds an ID only in that case.
        /// </summary>
        public ID NextSotryQuestID { get; private set; }
        public bool OverHavingChara { get; private set; }
        public bool OverHavingEquip { get; private set; }
        public bool OverHavingItem { get; private set; }
        
        /// <summary>
        /// Get-only, unlike the properties above. Each enumeration reruns the per-element factory
        /// over the stored protobuf lists.
        /// </summary>
        public IEnumerable<DroppedItem> DroppedItems { get; }
        public IEnumerable<DroppedEquipment> DroppedEquipments { get; }
        public IEnumerable<DroppedCharacter> DroppedCharacters { get; }
        public IEnumerable<NoticeType> Notices { get; }
    }

    public class EndQuestResultFactory
    {
        public static EndQuestResult Make(EndBattleResult protobuf)
        {
            GameUser.GameUser before = GameUserFactory.Make(gameUserModel: protobuf.before);
            GameUser.GameUser after = GameUserFactory.Make(gameUserModel: protobuf.after);
            // Achievements are materialized with ToList, while the drop and notice sequences below
            // stay lazy.
            List<Achievement> achievements = protobuf.achievements.Select(selector: AchievementFactory.Make)
                                                              .ToList();
            // An absent completion reward stays null instead of becoming an empty reward.
            IReward completeReward = protobuf.completeReward == null
                                     ? null
                                     : RewardFactory.Make(protobuf: protobuf.completeReward);
            bool showNextEpisode = protobuf.showNextEpisode;

            ID nextSotryQId = null;
            // The story quest ID is read only when the next episode is to be shown, so the
            // protobuf value is ignored otherwise; it is cast from the raw field to int.
            if ( showNextEpisode )
            {
                nextSotryQId = new ID( (int)protobuf.nextStoryQuestID );
            }
            bool overHavingChara = protobuf.overHavingChara;
            bool overHavingEquip = protobuf.overHavingEquip;
            bool overHavingItem = protobuf.overHavingItem;
            
            var droppedItems = protobuf.droppedItems.Select(DroppedItemFactory.Make);
            var droppedEquipment = protobuf.droppedEquipments.Select(DroppedEquipmentFactory.Make);
            var droppedChara = protobuf.droppedCharacters.Select(DroppedCharacterFactory.Make);
            // Notices map between the two enums by name, ignoring case. A protobuf notice with no
            // matching NoticeType name throws ArgumentException when the sequence is enumerated,
            // not here.
            var notices = protobuf.notices.Select
            (
                (EndBattleResult.NoticeType a) => 
                                                     (NoticeType) System.Enum.Parse(typeof(NoticeType), a.ToString(), true)
            );

            return new EndQuestResult(
                                      before: before,
                                      after: after,
                                      achievements,
                                      completeReward: completeReward,
                                      showNextEpisode: showNextEpisode,
                                      nextSotryQuestId: nextSotryQId,
                                      overHavingChara:overHavingChara,
                                      overHavingEquip:overHavingEquip,
                                      overHavingItem:overHavingItem,
                                      droppedItems: droppedItems,
                                      equipments: droppedEquipment,
                                      characters: droppedChara,
                                      notices:notices
                                     );
        }

        /// <summary>
        /// Select is lazy and First stops at the first element, so only the first reply is
        /// converted; an empty sequence throws InvalidOperationException.
        /// </summary>
        public static EndQuestResult Make(IEnumerable<EndBattleResult> protobufs)
        {
            return protobufs.Select( Make )
                            .First();
        }
    }
}
