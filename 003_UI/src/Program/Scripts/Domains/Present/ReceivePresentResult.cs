/*
 * Holds the outcome of receiving presents (what was granted, how many failed, the server errors)
 * and derives a single result type from them. Type reports Success when at least one ID was
 * received, whatever the errors. Otherwise CreateResultType picks the error whose code ranks first
 * in _errorPriorityList and maps it to a result type. The IsXOverLimit flags check for a code
 * anywhere in Errors, independent of that ranking, so several can be true at once.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Item;

namespace Program.Scripts.Domains.Present
{
    public class ReceivePresentResult
    {
        /// <summary>
        /// Codes compared against Error.Code; both expired-date codes map to the same ExpiredDate
        /// result.
        /// </summary>
        const uint ERROR_CODE_EXPIRED_DATE = 10004;
        const uint ERROR_CODE_MISSION_GROUP_EXPIRED_DATE = 10101;
        const uint ERROR_CODE_CHALLENGE_CLASS_NOT_FOUND  = 10102;

        const uint ERROR_CODE_ITEM_OVER_LIMIT_COUNT      = 10003;
        const uint ERROR_CODE_CHARACTER_OVER_LIMIT_COUNT = 10001;
        const uint ERROR_CODE_EQUIPMENT_OVER_LIMIT_COUNT = 10002;

        /// <summary>
        /// エラー優先度
        /// 先頭ほど優先度高
        /// </summary>
        private List<uint> _errorPriorityList = new List<uint>()
                                                {
                                                    ERROR_CODE_EXPIRED_DATE,
                                                    ERROR_CODE_MISSION_GROUP_EXPIRED_DATE,
                                                    ERROR_CODE_CHARACTER_OVER_LIMIT_COUNT,
                                                    ERROR_CODE_EQUIPMENT_OVER_LIMIT_COUNT,
                                                    ERROR_CODE_ITEM_OVER_LIMIT_COUNT,
                                                    ERROR_CODE_CHALLENGE_CLASS_NOT_FOUND
                                                };

        /// <summary>
        /// ReceivedIDs holds the entity IDs of granted equipment, items and characters, while
        /// ReceivedPresentIDs holds the present IDs; Type looks only at the former.
        /// </summary>
        public List<int>                    ReceivedIDs           { get; }
        public List<Item.Item>              ReceivedItems         { get; }
        public List<Equipment.Equipment>    ReceivedEquipments    { get; }
        public List<CharacterMasterInfo>           ReceivedCharacters    { get; }
        public List<NewCharacterAcquired>   NewCharacters         { get; }
        public int                          FailedCount           { get; }
        public List<Errors.Error>           Errors                { get; private set; }
        public List<int>                    ReceivedPresentIDs    { get; }
        public Character.Master.GroupID     NewEpisodeCharacterGroupID    { get; }

        public ReceivePresentResult
        (
            List<int>                    receivedIDs,
            List<Item.Item>              receivedItems,
            List<Equipment.Equipment>    receivedEquipments,
            List<CharacterMasterInfo>           receivedCharacters,
            List<NewCharacterAcquired>   newCharacters,
            int                          failedCount,
            List<Error>                  errors,
            List<int>                    receivedPresentIDs,
            Character.Master.GroupID     newEpisodeCharacterGroupID
        )
        {
            ReceivedIDs           = receivedIDs;
            ReceivedItems         = receivedItems;
            ReceivedEquipments    = receivedEquipments;
            ReceivedCharacters    = receivedCharacters;
            NewCharacters         = newCharacters;
            FailedCount           = failedCount;
            Errors                = errors;
            ReceivedPresentIDs    = receivedPresentIDs;
            NewEpisodeCharacterGroupID = newEpisodeCharacterGroupID;
        }

        public ReceivePresentResultType Type
        {
            get
            {
                if (ReceivedIDs.Count > 0) { return ReceivePresentResultType.Success; }

                return CreateResultType(Errors);
            }
        }

        public bool IsCharacterOverLimit => Errors.Any(err => err.Code == ERROR_CODE_CHARACTER_OVER_LIMIT_COUNT);

        public bool IsEquipmentOverLimit => Errors.Any(err => err.Code == ERROR_CODE_EQUIPMENT_OVER_LIMIT_COUNT);

        public bool IsItemOverLimit => Errors.Any(err => err.Code == ERROR_CODE_ITEM_OVER_LIMIT_COUNT);

        ReceivePresentResultType CreateResultType(List<Error> errors)
        {
            // Aggregate without a seed starts from the first error and throws
            // InvalidOperationException on an empty list, so Type needs at least one error when
            // nothing was received. Ties keep the earlier error.
            var error = errors
                .Aggregate(
                    (accum, error2) =>
                    {
                        // IndexOf returns -1 for a code missing from the list, so an unlisted code
                        // outranks every listed one and, once it is the accumulator, is never
                        // replaced; it then reaches default and yields Unknown. Example:
                        // [ITEM_OVER_LIMIT_COUNT, CHARACTER_OVER_LIMIT_COUNT] gives indices 4 and
                        // 2, so the character error wins.
                        if (_errorPriorityList.IndexOf(error2.Code) < _errorPriorityList.IndexOf(accum.Code)) { return error2; }

                        return accum;
                    }
                );

            switch (error.Code)
            {
                case ERROR_CODE_EXPIRED_DATE            :
                case ERROR_CODE_MISSION_GROUP_EXPIRED_DATE :
                    return ReceivePresentResultType.ExpiredDate;
                case ERROR_CODE_ITEM_OVER_LIMIT_COUNT :
                    return ReceivePresentResultType.ItemOverLimitCount;
                case ERROR_CODE_CHARACTER_OVER_LIMIT_COUNT      :
                    return ReceivePresentResultType.CharacterOverLimitCount;
                case ERROR_CODE_EQUIPMENT_OVER_LIMIT_COUNT      :
                    return ReceivePresentResultType.EquipmentOverLimitCount;
                // CHALLENGE_CLASS_NOT_FOUND is ranked in the priority list but has no case, so
                // when it wins the result is Unknown.
                default                                 :
                    return ReceivePresentResultType.Unknown;
            }
        }
    }
}
