/*
 * Decides whether a character passes the element filter by checking its spec element against the
 * elements flagged true in a selection dictionary; when no flag is true, every character passes.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Interface.Filter;
using UI.Scripts.UIEnum.SortFilterType.Character;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Filter
{
    public class ElementFilter : ISpecification<Character>
    {
        readonly Dictionary<Element, bool> _elementSelection;

        public ElementFilter(Dictionary<Element, bool> elementSelection)
        {
            _elementSelection = elementSelection;
        }

        public bool IsSatisfiedBy(Character content)
        {
            // All is true for an empty dictionary too, so an empty selection also lets every
            // character through.
            if (_elementSelection.All(x => !x.Value))
            {
                return true;
            }
            
            var elements = _elementSelection.Where(pair => pair.Value).Select(pair => pair.Key);
            return elements.Contains(content.Spec.Element);
        }
    }
}
