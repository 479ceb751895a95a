/*
 * Gives the UI the selected-ticket choices for a present and the outcome of picking one.
 * SelectedTicketRepository is a lazily built singleton that forwards every call to a
 * SelectedTicketLoader, wired over HTTP through the shared ApiClient. The loader returns two
 * things. SelectedTickets is a mixed set of characters, equipment and items for one present.
 * SelectedTicketResult holds either one acquired good or an Error, which ResultType maps to a UI
 * result kind.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.SelectedTicket;
using Program.Scripts.Infrastructures.Http.SelectedTicket;
using Program.Scripts.Infrastructures.Loaders.SelectedTicket;
using UI.Scripts.UIEnum;
using UniRx;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Domains.SelectedTicket
{
    public class SelectedTicketRepository : ISelectedTicketRepository
    {
        private static SelectedTicketRepository _instance;
        private readonly SelectedTicketLoader _selectedTicketLoader;

        private SelectedTicketRepository(SelectedTicketLoader selectedTicketLoader)
        {
            _selectedTicketLoader = selectedTicketLoader;
        }

        /// <summary>
        /// The first call builds the loader, HTTP and ApiClient chain, and later calls return that
        /// same instance. The private constructor keeps other code from creating a second one.
        /// </summary>
        public static SelectedTicketRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new SelectedTicketRepository(
                new SelectedTicketLoader(
                    new SelectedTicketHttp(
                        ApiClient.GetInstance())));

            return _instance;
        }

        public IObservable<SelectedTickets> GetSelectedTickets(int presentID)
        {
            return _selectedTicketLoader.GetSelectedTickets(presentID);
        }

        public IObservable<SelectedTickets> GetSelectedTicketsByItemID(int itemID)
        {
            return _selectedTicketLoader.GetSelectedTicketsByItemID(itemID);
        }

        /// <summary>
        /// Sends the chosen good's id and kind together with the present id. The outcome comes back
        /// as a SelectedTicketResult.
        /// </summary>
        public IObservable<SelectedTicketResult> DetermineSelectedTicket(int presentID, int contentID,
            GoodsType type)
        {
            return _selectedTicketLoader.DetermineSelectedTicket(presentID, contentID, type);
        }
    }

    public class SelectedTicketResult
    {
        private const uint ERROR_CODE_EXPIRED_DAY_RECEIVE = 10004;
        private const uint ERROR_CODE_CHARACTER_OVER_LIMIT_COUNT = 10001;
        private const uint ERROR_CODE_EQUIPMENT_OVER_LIMIT_COUNT = 10002;
        private const uint ERROR_CODE_ITEM_OVER_LIMIT_COUNT = 10003;

        /// <summary>
        /// Failure form: IsSuccess is false, GoodsType stays at its default and every goods
        /// property is null. Callers should therefore read ResultType or Error.
        /// </summary>
        public SelectedTicketResult(Error error)
        {
            Error = error;
            IsSuccess = false;
        }

        /// <summary>
        /// Success form for a character. The two optional extras stay null unless the loader
        /// supplies them.
        /// </summary>
        public SelectedTicketResult(Character.Character character, NewCharacterAcquired newCharacterAcquired = null,
            Character.Master.GroupID newOpenEpisodeCharacterGroupID = null)
        {
            Character = character;
            NewCharacterAcquired = newCharacterAcquired;
            NewOpenEpisodeCharacterGroupID = newOpenEpisodeCharacterGroupID;
            GoodsType = GoodsType.Character;
            IsSuccess = true;
        }

        public SelectedTicketResult(Equipment.Equipment equipment)
        {
            Equipment = equipment;
            GoodsType = GoodsType.Equipment;
            IsSuccess = true;
        }

        public SelectedTicketResult(Item.Item item)
        {
            Item = item;
            GoodsType = GoodsType.Item;
            IsSuccess = true;
        }

        public Character.Character Character { get; }
        public NewCharacterAcquired NewCharacterAcquired { get; }
        public Character.Master.GroupID NewOpenEpisodeCharacterGroupID { get; }
        public Equipment.Equipment Equipment { get; }
        public Item.Item Item { get; }

        public GoodsType GoodsType { get; }
        public bool IsSuccess { get; }
        public Error Error { get; }

        public SelectedTicketResultType ResultType
        {
            get
            {
                // Success returns early, so Error is dereferenced only on the failure form, where
                // the constructor set it.
                if (IsSuccess)
                {
                    return SelectedTicketResultType.Success;
                }

                // Maps server error codes to result kinds. For example, a code equal to
                // ERROR_CODE_ITEM_OVER_LIMIT_COUNT gives ItemOverLimit, and any code without a
                // constant here gives Unknown.
                switch (Error.Code)
                {
                    case ERROR_CODE_EXPIRED_DAY_RECEIVE:
                        return SelectedTicketResultType.ExpiredTime;
                    case ERROR_CODE_ITEM_OVER_LIMIT_COUNT:
                        return SelectedTicketResultType.ItemOverLimit;
                    case ERROR_CODE_CHARACTER_OVER_LIMIT_COUNT:
                        return SelectedTicketResultType.CharacterOverLimit;
                    case ERROR_CODE_EQUIPMENT_OVER_LIMIT_COUNT:
                        return SelectedTicketResultType.EquipmentOverLimit;
                    default:
                        return SelectedTicketResultType.Unknown;
                }
            }
        }
    }

    public class SelectedTickets
    {
        /// <summary>
        /// Keeps objects of different types in one list so that Get&lt;T&gt; can filter them.
        /// Insertion order is characters, then equipment, then items.
        /// </summary>
        private readonly List<object> _contents = new List<object>();

        public SelectedTickets(PresentID presentID, IEnumerable<Character.Character> characters,
            IEnumerable<Equipment.Equipment> equipments, IEnumerable<Item.Item> items)
        {
            PresentID = presentID;
            characters.Foreach(character => { _contents.Add(character); });
            equipments.Foreach(equipment => { _contents.Add(equipment); });
            items.Foreach(item => { _contents.Add(item); });
        }

        public PresentID PresentID { get; }

        public IEnumerable<T> Get<T>()
        {
            // Filtering is lazy and runs over the list again on each enumeration. For example,
            // Get<Item.Item>() skips characters and equipment and yields only the items, in their
            // original order.
            return _contents.Where(x => x is T).Select(x => (T)x);
        }
    }
}
