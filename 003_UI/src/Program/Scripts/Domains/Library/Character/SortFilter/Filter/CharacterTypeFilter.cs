/*
 * Passes a character library entry when its group's character type is one of the types switched on
 * in the selection map. When no type is on, the filter counts as unset and every entry passes, so
 * an empty map also lets everything through.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Filter
{
    public class CharacterTypeFilter : IEntityFilter<CharacterLibraryContent>
    {
        private readonly Dictionary<CharacterType, bool> _characterTypeSelection;

        public CharacterTypeFilter(Dictionary<CharacterType, bool> characterTypeSelection)
        {
            _characterTypeSelection = characterTypeSelection;
        }

        public bool IsSatisfiedBy(CharacterLibraryContent content)
        {
            if (!_characterTypeSelection.Any(x => x.Value)) return true;
            var types = _characterTypeSelection.Where(pair => pair.Value).Select(pair => pair.Key);

            return types.Contains(content.Group.CharacterType);
        }
    }
}
