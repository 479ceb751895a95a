/*
 * Passes a character library entry when its group's element is among the elements switched on in
 * the selection map. With no element selected, or an empty map, every entry passes.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;

namespace Program.Scripts.Domains.Library.Character.SortFilter.Filter
{
    public class ElementFilter : IEntityFilter<CharacterLibraryContent>
    {
        private readonly Dictionary<Element, bool> _elementSelection;

        public ElementFilter(Dictionary<Element, bool> elementSelection)
        {
            _elementSelection = elementSelection;
        }

        public bool IsSatisfiedBy(CharacterLibraryContent content)
        {
            if (_elementSelection.All(x => !x.Value)) return true;

            var elements = _elementSelection.Where(pair => pair.Value).Select(pair => pair.Key);
            return elements.Contains(content.Group.Element);
        }
    }
}
