/*
 * Tests one equipment against a map of grade options to on/off flags: when no flag is true, an
 * empty map included, every item passes; otherwise the item's Grade must equal a selected option's
 * integer value.
 */
using System.Linq;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using Program.Scripts.Interface.Filter;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter.Filter
{
    /// <summary>
    /// グレードで絞り込みをするフィルター
    /// </summary>
    public class GradeTypeFilter : ISpecification<Equipment>
    {
        readonly System.Collections.Generic.Dictionary<EquipGradeFilterType, bool> _gradeSelection;

        public GradeTypeFilter(System.Collections.Generic.Dictionary<EquipGradeFilterType, bool> gradeSelection)
        {
            _gradeSelection = gradeSelection;
        }

        public bool IsSatisfiedBy(Equipment content)
        {
            if (_gradeSelection.Values.All(x => !x))
            {
                return true;
            }

            // Example: if only the option whose value is 4 is true, an item with Grade 4 passes
            // and one with Grade 3 fails.
            var gradeFilterList = _gradeSelection.Where(pair => pair.Value)
                .Select(pair => (int) pair.Key);
            return gradeFilterList.Contains(content.Grade);
        }
    }
}
