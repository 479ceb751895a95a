/*
 * Converts arena protobuf messages from App.Models into the client's arena domain models, with one
 * public Make overload per message type that the compiler picks by argument type. Each overload
 * copies fields straight across, casting numbers to int and wrapping IDs, names and times in small
 * value types. The ranking-list overload calls a private Make three times, once per list, and that
 * private overload supplies defaults for list items that lack guild or rank data. The class keeps
 * no state, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Utils;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Errors;
using Error = Program.Scripts.Domains.Errors.Error;

namespace Program.Scripts.Infrastructures.Factories.Arena
{
    public static class ArenaFactory
    {
        /// <summary>
        /// Class ID and ranking point put on a ranking card when its list item carries no rank, so
        /// such a card shows 0 instead of failing on the missing rank.
        /// </summary>
        private const int UNKNOWN_CLASS_ID = 0;
        private const int UNKNOWN_RANKING_POINT = 0;

        /// <summary>
        /// Turns remaining-second counts into TimeSpans and epoch values into UnixTime. For
        /// example, 3725 remaining seconds becomes a TimeSpan of 1 hour, 2 minutes and 5 seconds.
        /// The fourth constructor argument is read from nextArenaStartTime, and the session flag is
        /// copied as is.
        /// </summary>
        public static Domains.Arena.Arena Make(App.Models.Arena protobuf)
        {
            TimeSpan nextArenaStartTimeSpan = new TimeSpan(0, 0, (int)protobuf.nextArenaStartRemainSeconds);
            TimeSpan arenaEndRemainSecondsTimeSpan = new TimeSpan(0, 0, (int)protobuf.arenaEndRemainSeconds);
            UnixTime prevArenaEndTime = new UnixTime(protobuf.prevArenaEndTime);
            UnixTime nextArenaEndTime = new UnixTime(protobuf.nextArenaStartTime);
            bool isInSession = protobuf.isInSession;
            return new Domains.Arena.Arena(nextArenaStartTimeSpan, arenaEndRemainSecondsTimeSpan, prevArenaEndTime, nextArenaEndTime, isInSession);
        }

        /// <summary>
        /// Copies the player's arena status field by field, casting numbers to int. The game, win
        /// and lose counts come from the nested gameStatus message, which is read without the null
        /// check that the match-result overload applies to its error.
        /// </summary>
        public static ArenaParsonalModel Make(ArenaStatus protobuf)
        {
            return new ArenaParsonalModel(
                protobuf.isBeginnerClass,
                (int)protobuf.classID,
                (int)protobuf.winningStreakNumber,
                protobuf.className,
                (int)protobuf.rankingPoint,
                (int)protobuf.needRpForNextArenaClass,
                (int)protobuf.totalRankingNumber,
                (int)protobuf.gameStatus.gameCount,
                (int)protobuf.gameStatus.winCount,
                (int)protobuf.gameStatus.loseCount
            );
        }

        /// <summary>
        /// Builds one reward entry, including its reward ID, from a single reward message. The
        /// currency amounts come from the nested content message.
        /// </summary>
        public static IArenaRewardModel Make(ArenaReward protobuf)
        {
            var rewardID = new RewardID((int)protobuf.rewardID);
            var classID = new ClassID((int)protobuf.classID);
            var className = new ClassName(protobuf.className);
            var virtualCurrencyAmount = (int)protobuf.content.virtualCurrencyAmount;
            var subVirtualCurrencyAmount = (int)protobuf.content.subCurrencyAmount;
            return new ArenaRewardModel(rewardID, classID, className, virtualCurrencyAmount, subVirtualCurrencyAmount);
        }

        /// <summary>
        /// Builds the master reward table from ranking bonus rates keyed by rankingBonusID, plus
        /// one reward entry per arena class in the order the class table lists them.
        /// </summary>
        public static IArenaMasterRewardModel Make(ArenaMasterReward protobuf)
        {
            // Dictionary.Add throws ArgumentException if two bonus rows share a rankingBonusID, so
            // the table must hold unique IDs.
            var bonusRates = new Dictionary<int, float>();
            protobuf.rankingBonusTable.ForEach(rankingBonus => bonusRates.Add((int)rankingBonus.rankingBonusID, rankingBonus.bonusRate));

            var listRewardMaster = new List<IArenaRewardModel>();
            // Entries built here use the ArenaRewardModel constructor without a reward ID, unlike
            // the single-reward overload above. Amounts come from each class's reward message.
            protobuf.classTable.ForEach(areneClass =>
            {
                var classID = new ClassID((int)areneClass.classID);
                var className = new ClassName(areneClass.className);
                var virtualCurrencyAmount = (int)areneClass.reward.virtualCurrencyAmount;
                var subVirtualCurrencyAmount = (int)areneClass.reward.subCurrencyAmount;
                listRewardMaster.Add(new ArenaRewardModel(classID, className, virtualCurrencyAmount, subVirtualCurrencyAmount));
            });

            return new ArenaMasterRewardModel(bonusRates, listRewardMaster);
        }

        /// <summary>
        /// Each of the three lists goes through the private List&lt;ArenaListItem&gt; overload
        /// below, and the model receives the global, guild and friend card lists in that order.
        /// </summary>
        public static ArenaMainRankingModel Make(ArenaRankingList protobuf)
        {
            RankingCardListModel globalRankingCardList = Make(protobuf.globalRanking);
            RankingCardListModel guildCardList = Make(protobuf.guild);
            RankingCardListModel friendCardList = Make(protobuf.friend);

            return new ArenaMainRankingModel(globalRankingCardList, guildCardList, friendCardList);
        }

        /// <summary>
        /// Maps a match result into before and after rank snapshots, the points spent, the win
        /// streak and the game totals. The error is mapped only when the message carries one, so a
        /// null Error on the model means the message had none.
        /// </summary>
        public static EndBattleResultModel Make(EndMatchResult protobuf)
        {
            var before = new ArenaRankModel((int) protobuf.before.rankingPoint, new ClassID((int) protobuf.before.classID), new ClassName(protobuf.before.className));
            var after = new ArenaRankModel((int) protobuf.after.rankingPoint, new ClassID((int) protobuf.after.classID), new ClassName(protobuf.after.className));
            var consumedPp = (int) protobuf.pp;
            var winningStreakNumber = new ArenaWinningStreakNumberModel((int) protobuf.winningStreakNumber);
            var gameCount = (int) protobuf.gameStatus.gameCount;
            var winCount = (int) protobuf.gameStatus.winCount;
            var loseCount = (int) protobuf.gameStatus.loseCount;
            var error = (protobuf.error != null)
                ? new Error(protobuf.error.code, protobuf.error.message, protobuf.error.id)
                : null;
            return new EndBattleResultModel(before, after, consumedPp, winningStreakNumber, gameCount, winCount, loseCount, error);
        }

        /// <summary>
        /// Only the match ID is read, and it comes back wrapped as a ProgressID.
        /// </summary>
        public static ProgressID Make(ListableMatch protobuf)
        {
            return  new ProgressID((int)protobuf.matchID);
        }

        /// <summary>
        /// Maps each list item to an ArenaCardModel, keeping the input order. A missing guild gives
        /// an empty guild name. A missing rank gives an empty class name plus the UNKNOWN
        /// constants, so that item yields class 0 and 0 points. gameUser and its icon are read
        /// without checks, and the icon is turned into text with ToString.
        /// </summary>
        private static RankingCardListModel Make(List<ArenaListItem> listItem)
        {
            var cardList = listItem.Select(item => new ArenaCardModel(new ID(item.gameUser.id), (int) item.rankingNumber, item.gameUser.icon.ToString(),
                item.gameUser.name,
                item.guild == null ? String.Empty : item.guild.name,
                item.rank == null ? String.Empty : item.rank.className,
                item.rank == null ? UNKNOWN_CLASS_ID : (int) item.rank.classID,
                item.rank == null ? UNKNOWN_RANKING_POINT : (int) item.rank.rankingPoint,
                item.isSelf
            )).ToList();
            return new RankingCardListModel(cardList);
        }
    }
}
