/*
 * Represents the outcome of one shop purchase. Each success constructor keeps the goods plus one
 * kind of acquired content: a character with its event data, paid currency, equipment or an item.
 * The error constructor keeps the server error instead. Callers read IsSuccess or Type to branch,
 * the Has*Event properties to decide on follow-up screens, and ToSelectedTicketResult to turn the
 * acquired content into a ticket result.
 */
using System;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Currency;
using Program.Scripts.Domains.Currency.Master;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.SelectedTicket;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Shop
{
    public class ShopBuyResult
    {
        /// <summary>
        /// Server error codes that Type turns into specific over-limit result kinds; any other code
        /// maps to Unknown.
        /// </summary>
        const uint ERROR_CODE_ITEM_OVER_LIMIT_COUNT = 10003u;
        const uint ERROR_CODE_CHARACTER_OVER_LIMIT_COUNT = 10001u;
        const uint ERROR_CODE_EQUIPMENT_OVER_LIMIT_COUNT = 10002u;

        readonly GoodsContents _goodsContents;
        readonly PaidMainCurrencyMaster _currency;
        readonly Equipment.Equipment _equipment;
        readonly Character.Character _character;
        readonly Item.Item _item;
        readonly ReleaseNewEpisode _releaseNewEpisode;
        readonly Error _error;

        /// <summary>
        /// Only this constructor sets NewCharacterAcquired and the episode release, so the event
        /// flags can be true only for character purchases.
        /// </summary>
        public ShopBuyResult(
            GoodsContents goodsContents,
            Character.Character character,
            NewCharacterAcquired newCharacterAcquired,
            ReleaseNewEpisode releaseNewEpisode)
        {
            _goodsContents = goodsContents;
            _character = character;
            NewCharacterAcquired = newCharacterAcquired;
            _releaseNewEpisode = releaseNewEpisode;
            IsSuccess = true;
        }

        public ShopBuyResult(
            GoodsContents goodsContents,
            PaidMainCurrencyMaster currency)
        {
            _goodsContents = goodsContents;
            _currency = currency;
            IsSuccess = true;
        }

        public ShopBuyResult(
            GoodsContents goodsContents,
            Equipment.Equipment equipment)
        {
            _goodsContents = goodsContents;
            _equipment = equipment;
            IsSuccess = true;
        }

        public ShopBuyResult(
            GoodsContents goodsContents,
            Item.Item item)
        {
            _goodsContents = goodsContents;
            _item = item;
            IsSuccess = true;
        }

        public ShopBuyResult(
            GoodsContents goodsContents,
            Error error)
        {
            _goodsContents = goodsContents;
            IsSuccess = false;
            _error = error;
        }

        public NewCharacterAcquired NewCharacterAcquired { get; }
        public bool IsSuccess { get; }
        /// <summary>
        /// A successful result returns Success without looking at any error. A failure is
        /// classified from the stored error code; for example, code 10001 gives
        /// CharacterOverLimitCount.
        /// </summary>
        public ShopBuyResultType Type
        {
            get
            {
                if (IsSuccess)
                {
                    return ShopBuyResultType.Success;
                }
                return CreateResultType(_error);
            }
        }

        ShopBuyResultType CreateResultType(Error error)
        {
            switch (error.Code)
            {
                case ERROR_CODE_ITEM_OVER_LIMIT_COUNT:
                    return ShopBuyResultType.ItemOverLimitCount;
                case ERROR_CODE_CHARACTER_OVER_LIMIT_COUNT:
                    return ShopBuyResultType.CharacterOverLimitCount;
                case ERROR_CODE_EQUIPMENT_OVER_LIMIT_COUNT:
                    return ShopBuyResultType.EquipmentOverLimitCount;
                default:
                    return ShopBuyResultType.Unknown;
            }
        }

        public bool HasEvent => NewCharacterAcquired != null || _releaseNewEpisode != null;
        public bool HasNewCharacterEvent => NewCharacterAcquired != null;
        public bool HasReleaseEpisodeEvent => _releaseNewEpisode != null;
        
        /// <summary>
        /// Only Item goods can count. Other sales types return false before the item is read.
        /// </summary>
        public bool IsSummonTicket()
        {
            if (_goodsContents.Type != GoodsType.Item) return false;
            var item = _goodsContents.Item;
            return item.ItemType == ItemType.SummonTicket;
        }

        /// <summary>
        /// Checks the acquired content in a fixed order: character, then equipment, then item. The
        /// character case also carries the acquisition event and, when an episode was released, its
        /// group ID; otherwise the group ID is null.
        /// </summary>
        public SelectedTicketResult ToSelectedTicketResult()
        {
            if (_character != null)
            {
                GroupID groupID = null;
                if (_releaseNewEpisode != null)
                {
                    groupID = _releaseNewEpisode.GroupID;
                }

                return new SelectedTicketResult(_character, NewCharacterAcquired, groupID);
            }

            if (_equipment != null)
            {
                return new SelectedTicketResult(_equipment);
            }

            if (_item != null)
            {
                return new SelectedTicketResult(_item);
            }

            // Reached for currency and error results, which hold none of the three kinds.
            throw new InvalidOperationException("ショップで購入した抽選券の結果の中身のゲームアイテムが空です");
        }
    }
}
