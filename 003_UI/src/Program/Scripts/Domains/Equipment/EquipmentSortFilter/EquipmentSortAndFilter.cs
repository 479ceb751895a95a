/*
 * Holds one set of equipment sort and filter choices in get-only properties and applies them to a
 * list. The constructor picks a sorter from the sort type and page type, and it ANDs four
 * selection-based filters into one specification. Apply runs that specification first and then
 * hands the surviving items to the sorter along with the stored order. The selections are kept so
 * that WithSortOrder can rebuild the object with a new order and page. Default builds a
 * descending, default-sort instance with every selection flag set to false.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter.Filter;
using Program.Scripts.Interface.Filter;
using Program.Scripts.Interface.Sort;
using UI.Scripts.Common.SortFilter.EquipmentSortConditions;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Equipment.EquipmentSortFilter
{
    public class EquipmentSortAndFilter
    {
        /// <summary>
        /// Chosen once by GetSorter in the constructor; a different sort type or page needs a new
        /// instance.
        /// </summary>
        private readonly ISorter<Equipment> _sorter;
        /// <summary>
        /// A single AND of the four selection filters, evaluated for each item in Apply.
        /// </summary>
        private readonly ISpecification<Equipment> _filter;

        /// <summary>
        /// The dictionaries are stored as passed, not copied, so the selection properties return
        /// the caller's own instances. GetSorter reads only its parameters, so it does not matter
        /// that SortOrder is assigned after it runs.
        /// </summary>
        public EquipmentSortAndFilter(SortOrder sortOrder, 
            SortFilterTypes.EquipSortType sortType, 
            EquipmentPageType pageType,
            Dictionary<EquipType, bool> mainEffectTypeSelection, 
            Dictionary<SortFilterTypes.EquipGradeFilterType, bool> gradeTypeSelection,
            Dictionary<SortFilterTypes.EquipRandomSubFilterType, bool> subEffectTypeSelection,
            Dictionary<SortFilterTypes.EquipRandomSubFilterType, bool> randomEffectTypeSelection)
        {
            SortType = sortType;
            PageType = pageType;
            _sorter = GetSorter(sortType, pageType);
            SortOrder = sortOrder;

            // This list order is also the evaluation order inside EquipAndFilter, which stops at
            // the first rejecting filter: main effect, grade, sub effect, then random effect.
            var filters = new List<ISpecification<Equipment>>()
            {
                GetMainEffectTypeFilter(mainEffectTypeSelection),
                GetGradeTypeFilter(gradeTypeSelection),
                GetSubEffectTypeFilter(subEffectTypeSelection),
                GetRandomEffectTypeFilter(randomEffectTypeSelection)
            };
            _filter = new EquipAndFilter<Equipment>(filters);

            MainEffectTypeSelection = mainEffectTypeSelection;
            GradeTypeSelection = gradeTypeSelection;
            SubEffectTypeSelection = subEffectTypeSelection;
            RandomEffectTypeSelection = randomEffectTypeSelection;
        }

        /// <summary>
        /// The direction passed to the sorter in Apply; Equipments also reads it to choose
        /// ascending or descending for its material reordering.
        /// </summary>
        public SortOrder SortOrder { get; }

        public EquipmentPageType PageType { get; }

        public SortFilterTypes.EquipSortType SortType { get; }
        
        /// <summary>
        /// Selection maps from type to flag, exposed so that WithSortOrder and other callers can
        /// rebuild the same filter set.
        /// </summary>
        public Dictionary<EquipType, bool> MainEffectTypeSelection { get; }

        public Dictionary<SortFilterTypes.EquipGradeFilterType, bool> GradeTypeSelection { get; }

        public Dictionary<SortFilterTypes.EquipRandomSubFilterType, bool> SubEffectTypeSelection { get; }

        /// <summary>
        /// Uses the same key enum as SubEffectTypeSelection, but this map is fed to
        /// RandomEffectTypeFilter instead.
        /// </summary>
        public Dictionary<SortFilterTypes.EquipRandomSubFilterType, bool> RandomEffectTypeSelection { get; }
        
        /// <summary>
        /// ユーザ指定のソート条件を元に並び替えを行う。
        /// </summary>
        public IEnumerable<Equipment> Apply(IEnumerable<Equipment> allContentList)
        {
            // Where is lazy, so the filter runs when the sorter or a caller enumerates, not here;
            // an item reaches the sorter only if all four filters accept it.
            var filteredContents = allContentList.Where(content => _filter.IsSatisfiedBy(content));
            // Apply adds no ToList of its own; callers such as Equipments.EnumurateWithSortFilter
            // materialise the result.
            var sortedContents = _sorter.Sort(filteredContents, SortOrder);

            return sortedContents;
        }

        /// <summary>
        /// Rebuilds with a new order and page type but keeps the current sort type and selection
        /// maps, so the sorter is chosen again for the new page. For example, the Default sort on
        /// the enhance-material page switches to DefaultSorterForEnhanceMaterial.
        /// </summary>
        public EquipmentSortAndFilter WithSortOrder(SortOrder sortOrder, EquipmentPageType pageType)
        {
            return new EquipmentSortAndFilter(sortOrder, SortType, pageType, MainEffectTypeSelection, GradeTypeSelection, SubEffectTypeSelection, RandomEffectTypeSelection);
        }

        /// <summary>
        /// The starting state is descending order with the Default sort, and it has four
        /// main-effect types, five grades and twelve effect types in each of the two effect maps,
        /// all set to false. Each call builds fresh dictionaries, so two defaults never share a
        /// map.
        /// </summary>
        public static EquipmentSortAndFilter Default(EquipmentPageType pageType)
        {
            return new EquipmentSortAndFilter(
                SortOrder.Descending, 
                SortFilterTypes.EquipSortType.Default, 
                pageType,
                // メインスキル
                new Dictionary<EquipType, bool>()
                {
                    {EquipType.Hp, false},
                    {EquipType.Attack, false},
                    {EquipType.Defense, false},
                    {EquipType.Speed, false},
                },
                // グレード
                new Dictionary<SortFilterTypes.EquipGradeFilterType, bool>()
                {
                    {SortFilterTypes.EquipGradeFilterType.Grade1, false},
                    {SortFilterTypes.EquipGradeFilterType.Grade2, false},
                    {SortFilterTypes.EquipGradeFilterType.Grade3, false},
                    {SortFilterTypes.EquipGradeFilterType.Grade4, false},
                    {SortFilterTypes.EquipGradeFilterType.Grade5, false},
                },
                // サブスキル
                new Dictionary<SortFilterTypes.EquipRandomSubFilterType, bool>()
                {
                    {SortFilterTypes.EquipRandomSubFilterType.Hp, false},
                    {SortFilterTypes.EquipRandomSubFilterType.Attack, false},
                    {SortFilterTypes.EquipRandomSubFilterType.Defense, false},
                    {SortFilterTypes.EquipRandomSubFilterType.Agility, false},
                    {SortFilterTypes.EquipRandomSubFilterType.CriticalAttackRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.CriticalDamageMultipleRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.BadStateAffectRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.BadStateResistRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.BlockRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.AdditionalAttackRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.SuddenAttackRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.CounterAttackRate, false},
                },
                // ランダム効果
                new Dictionary<SortFilterTypes.EquipRandomSubFilterType, bool>()
                {
                    {SortFilterTypes.EquipRandomSubFilterType.Hp, false},
                    {SortFilterTypes.EquipRandomSubFilterType.Attack, false},
                    {SortFilterTypes.EquipRandomSubFilterType.Defense, false},
                    {SortFilterTypes.EquipRandomSubFilterType.Agility, false},
                    {SortFilterTypes.EquipRandomSubFilterType.CriticalAttackRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.CriticalDamageMultipleRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.BadStateAffectRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.BadStateResistRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.BlockRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.AdditionalAttackRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.SuddenAttackRate, false},
                    {SortFilterTypes.EquipRandomSubFilterType.CounterAttackRate, false},
                }
                );
        }

        /// <summary>
        /// Uses nothing from the current instance; the result equals calling the constructor
        /// directly with these same arguments.
        /// </summary>
        public EquipmentSortAndFilter FromUiConditions(SortOrder sortOrder, 
            SortFilterTypes.EquipSortType sortType, 
            EquipmentPageType pageType,
            Dictionary<EquipType, bool> mainEffectTypeSelection, 
            Dictionary<SortFilterTypes.EquipGradeFilterType, bool> gradeTypeSelection,
            Dictionary<SortFilterTypes.EquipRandomSubFilterType, bool> subEffectTypeSelection,
            Dictionary<SortFilterTypes.EquipRandomSubFilterType, bool> randomEffectTypeSelection)
        {
            return new EquipmentSortAndFilter(sortOrder, sortType, pageType,
            mainEffectTypeSelection, gradeTypeSelection, subEffectTypeSelection, randomEffectTypeSelection);
        }
        /// <summary>
        /// Maps the sort type to a sorter. Only Default looks at the page type: it picks the
        /// enhance-material variant for EquipmentEnhanceMaterialSelect and DefaultSorter for every
        /// other page. The Grade, Level, MainEffect and Name sorters ignore the page.
        /// </summary>
        private ISorter<Equipment> GetSorter(SortFilterTypes.EquipSortType sortType, EquipmentPageType pageType)
        {
            switch (sortType)
            {
                case SortFilterTypes.EquipSortType.Default:
                    if (pageType == EquipmentPageType.EquipmentEnhanceMaterialSelect)
                        return new EquipmentSortFilter.Sorter.DefaultSorterForEnhanceMaterial(pageType);
                    return new EquipmentSortFilter.Sorter.DefaultSorter(pageType);

                case SortFilterTypes.EquipSortType.Grade:
                    return new EquipmentSortFilter.Sorter.GradeSorter();

                case SortFilterTypes.EquipSortType.Level:
                    return new EquipmentSortFilter.Sorter.LevelSorter();

                case SortFilterTypes.EquipSortType.MainEffect:
                    return new EquipmentSortFilter.Sorter.MainEffectValueSorter();

                case SortFilterTypes.EquipSortType.Name:
                    return new EquipmentSortFilter.Sorter.NameSorter();

                default:
                    // Any other sort type value throws InvalidEnumArgumentException with the value
                    // appended to the message, so the constructor itself fails and no instance is
                    // created.
                    throw new InvalidEnumArgumentException("不正なSortTypeです。" + sortType);
            }
        }

        /// <summary>
        /// These four helpers only wrap each selection map in its filter type; the matching rules
        /// belong to those filter classes.
        /// </summary>
        private static MainEffectTypeFilter GetMainEffectTypeFilter(Dictionary<EquipType, bool> mainEffectTypeSelection)
        {
            return new MainEffectTypeFilter(mainEffectTypeSelection);
        }
        
        private static GradeTypeFilter GetGradeTypeFilter(Dictionary<SortFilterTypes.EquipGradeFilterType, bool> filterGradeSelection)
        {
            return new GradeTypeFilter(filterGradeSelection);
        }
        
        private static SubEffectTypeFilter GetSubEffectTypeFilter(Dictionary<SortFilterTypes.EquipRandomSubFilterType, bool> subEffectTypeSelection)
        {
            return new SubEffectTypeFilter(subEffectTypeSelection);
        }
        /// <summary>
        /// Receives the random effect selection from the constructor, despite the parameter name.
        /// </summary>
        private static RandomEffectTypeFilter GetRandomEffectTypeFilter(Dictionary<SortFilterTypes.EquipRandomSubFilterType, bool> subEffectTypeSelection)
        {
            return new RandomEffectTypeFilter(subEffectTypeSelection);
        }
    
    }
}
