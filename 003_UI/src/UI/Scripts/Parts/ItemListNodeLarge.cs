/*
 * Immutable holder for an item's resource id, name, held count, detail text and optional time
 * limit.
 */
using System;
using Program.Scripts.Domains.Item;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Parts
{
    public class ItemListNodeLarge
    {
        public ItemListNodeLarge(string resourceId, string name, int haveCount, string detail, DateTime timeLimit)
        {
            ResourceId = resourceId;
            Name = name;
            HaveCount = haveCount;
            TimeLimit = timeLimit;
            Detail = detail;
        }
        
        /// <summary>
        /// TimeLimit is left at default(DateTime), which equals DateTime.MinValue, so
        /// IsExpirationDate returns false for items built this way.
        /// </summary>
        public ItemListNodeLarge(string resourceId, string name, int haveCount, string detail)
        {
            ResourceId = resourceId;
            Name = name;
            HaveCount = haveCount;
            Detail = detail;
        }

        public string ResourceId { get; }

        public string Name { get; }

        public int HaveCount { get; }

        /// <summary>
        /// Both DateTime.MaxValue and DateTime.MinValue mean no limit; any other value counts as a
        /// real expiration.
        /// </summary>
        public bool IsExpirationDate()
        {
            if (TimeLimit == DateTime.MaxValue || TimeLimit == DateTime.MinValue)
            {
                return false;
            }
            
            return true;
        }

        public DateTime TimeLimit { get; }

        public string Detail { get; }
    }
}
