/*
 * Decides whether an equipment library entry passes the owned or not-owned filter, reading only
 * the Acquired and Unacquired flags from the selection map. If both flags are on, or both are off,
 * every entry passes. Otherwise the entry's AcquiredAt must match the single option that is on.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Filter
{
    public class AcquiredFilter : IEntityFilter<EquipmentLibraryContent>
    {
        private readonly Dictionary<AcquiredFilterType, bool> _acquiredTypeSelection;

        public AcquiredFilter(Dictionary<AcquiredFilterType, bool> acquiredTypeSelection)
        {
            _acquiredTypeSelection = acquiredTypeSelection;
        }

        public bool IsSatisfiedBy(EquipmentLibraryContent content)
        {
            if (IsUseDefaultFilter()) return true;

            // Only one flag can be on here, so Acquired alone picks the branch. For example,
            // Acquired off with Unacquired on keeps only entries that have no acquisition time.
            if (_acquiredTypeSelection[AcquiredFilterType.Acquired])
            {
                return content.AcquiredAt.IsAlreadyAcquired();
            }
            else
            {
                return !content.AcquiredAt.IsAlreadyAcquired();
            }
        }

        private bool IsUseDefaultFilter()
        {
            var acquiredAndIsOnn = (_acquiredTypeSelection[AcquiredFilterType.Acquired]) &&
                                   (_acquiredTypeSelection[AcquiredFilterType.Unacquired]);
            var acquiredAndIsOff = (!_acquiredTypeSelection[AcquiredFilterType.Acquired]) &&
                                   (!_acquiredTypeSelection[AcquiredFilterType.Unacquired]);

            return acquiredAndIsOnn || acquiredAndIsOff;
        }
    }
}
