/*
 * Accepts a character whose group affiliation world type is among the world types flagged true,
 * and accepts all characters when no entry is true or the dictionary is empty.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Interface.Filter;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Filter
{
    public class WorldTypeFilter:ISpecification<Character>
    {
        readonly Dictionary<WorldType,bool> _worldSelection;

        /// <summary>
        /// The dictionary is kept by reference, so flags the caller changes later take effect on
        /// the next check.
        /// </summary>
        public WorldTypeFilter(Dictionary<WorldType,bool> worldSelection)
        {
            _worldSelection = worldSelection;
        }

        public bool IsSatisfiedBy(Character content)
        {
            if (_worldSelection.All(x => !x.Value))
            {
                return true;
            }
            
            var characterWorldTypes = _worldSelection.Where(pair => pair.Value).Select(pair => pair.Key);
            return characterWorldTypes.Contains(content.Group.Affiliation.WorldType);
        }
    }
}
