/*
 * Holds the outcome of a gacha draw: either a success carrying the drawn results, or a failure
 * carrying an Error. The success constructor keeps the raw GachaResults and also splits them into
 * item, equipment and character lists by each result's GoodsType. The error constructor sets only
 * Error and IsSuccess, so the list properties stay null and the enum properties keep their default
 * values. ResultType turns either state into a ReceivedGachaResultType, checking IsSuccess first
 * and only then reading Error.Code.
 */
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Gacha
{
    using Program.Scripts.Domains.Character;
    using Program.Scripts.Domains.Equipment;
    using Program.Scripts.Domains.Errors;
    using Program.Scripts.Domains.Item;
    using System.Collections.Generic;
    using System.Linq;

    public class ReceivedGachaResult
    {
        /// <summary>
        /// Server error codes that ResultType maps to specific result types; any other code maps to
        /// Unknown. 14002 is the same value ExpansionResult uses for not enough currencies.
        /// </summary>
        const uint ERROR_CODE_GACHA_EXPIRED = 14001;
        const uint ERROR_CODE_GACHA_NOT_ENOUGH_CREDIT = 14002;
        const uint ERROR_CODE_GACHA_REACH_MAX_BUY_COUNT = 14004;

        public ReceivedGachaResult(
            GachaTimesType gachaTimesType,
            GoodsType goodsType,
            List<GachaResult> gachaResults,
            List<NewCharacterAcquired> newCharacters,
            List<ReleaseNewEpisode> newEpisodes)
        {
            this.GachaResults = gachaResults;
            this.GachaTimesType = gachaTimesType;
            this.GoodsType = goodsType;

            // Each list keeps the order of gachaResults. A result whose GoodsType is none of these
            // three lands in none of the three lists, but it stays in GachaResults.
            this.ListItems = gachaResults.Where(d => d.GoodsType == GoodsType.Item).Select(d => d.Item).ToList();
            this.ListEquips = gachaResults.Where(d => d.GoodsType == GoodsType.Equipment).Select(d => d.Equipment).ToList();
            this.ListCharacters = gachaResults.Where(d => d.GoodsType == GoodsType.Character).Select(d => d.Character).ToList();
            this.NewCharacters = newCharacters;
            this.NewEpisodes = newEpisodes;
            this.IsSuccess = true;
        }

        public ReceivedGachaResult(
            Error error
          )
        {
            this.Error = error;
            // On this path ListItems, ListEquips, ListCharacters, NewCharacters, NewEpisodes and
            // GachaResults are all null, so callers must check IsSuccess or ResultType before
            // reading them.
            this.IsSuccess = false;
        }
        public GachaTimesType GachaTimesType { get; }
        public GoodsType GoodsType { get; }
        public List<Item> ListItems { get; }
        public List<Equipment> ListEquips { get; }
        public List<Character> ListCharacters { get; }
        public GachaCurrencyType GachaCurrencyTypes { get; }
        public List<NewCharacterAcquired> NewCharacters { get; }
        public List<ReleaseNewEpisode> NewEpisodes { get; }
        public List<GachaResult> GachaResults { get; }
        public bool IsSuccess { get; }
        public Error Error { get; }
        public ReceivedGachaResultType ResultType
        {
            get
            {
                if (this.IsSuccess)
                {
                    return ReceivedGachaResultType.Success;
                }

                // Reached only when IsSuccess is false. The codes are tested in this order, and
                // the first match decides the result.
                if (this.Error.Code.Equals(ERROR_CODE_GACHA_EXPIRED))
                {
                    return ReceivedGachaResultType.ExpiredTime;
                }

                if (this.Error.Code.Equals(ERROR_CODE_GACHA_NOT_ENOUGH_CREDIT))
                {
                    return ReceivedGachaResultType.NotEnoughCurrency;
                }

                if (this.Error.Code.Equals(ERROR_CODE_GACHA_REACH_MAX_BUY_COUNT))
                {
                    return ReceivedGachaResultType.ConsumedTimesOverLimit;
                }

                return ReceivedGachaResultType.Unknown;
            }
        }
    }
}
