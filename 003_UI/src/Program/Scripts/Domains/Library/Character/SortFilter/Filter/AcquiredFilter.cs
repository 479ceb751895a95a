/*
 * Decides whether a character library entry passes the owned or not-owned filter, reading only the
 * Acquired and Unacquired flags from the selection map. When the two flags agree, whether both on
 * or both off, the filter is treated as unset and every entry passes.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Filter
{
    public class AcquiredFilter : IEntityFilter<CharacterLibraryContent>
    {
        private readonly Dictionary<AcquiredFilterType, bool> _acquiredTypeSelection;

        public AcquiredFilter(Dictionary<AcquiredFilterType, bool> acquiredTypeSelection)
        {
            _acquiredTypeSelection = acquiredTypeSelection;
        }

        public bool IsSatisfiedBy(CharacterLibraryContent content)
        {
            if (IsUseDefaultFilter()) return true;

            // Reaching this point means exactly one flag is on, so Acquired alone picks the
            // branch. The map must contain both keys, or the indexer throws.
            if (_acquiredTypeSelection[AcquiredFilterType.Acquired])
            {
                return content.IsAlreadyAcquired();
            }
            else
            {
                return !content.IsAlreadyAcquired();
            }
        }

        private bool IsUseDefaultFilter()
        {
            var acquiredAndIsOnn = _acquiredTypeSelection[AcquiredFilterType.Acquired] &&
                                   _acquiredTypeSelection[AcquiredFilterType.Unacquired];
            var acquiredAndIsOff = !_acquiredTypeSelection[AcquiredFilterType.Acquired] &&
                                   !_acquiredTypeSelection[AcquiredFilterType.Unacquired];

            return acquiredAndIsOnn || acquiredAndIsOff;
        }
    }
}
