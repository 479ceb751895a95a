/*
 * Builds the data for a character status detail slide. The constructor packs the character, its
 * skills, its equipment and an optional experience table into one ParametersListViewModel, and the
 * two list properties read back from it. SkillListParams and EquipSetListParam are computed on
 * each read, so every access creates fresh view model objects instead of returning a cached list.
 * The skill list has fixed slots in a fixed order, and null is left in any slot that has no skill.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Skill;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;

namespace UI.Scripts.PageViewModels.Character
{
    using Equipment = Program.Scripts.Domains.Equipment.Equipment;
    public class StatusDetailSlideListAViewModel : IStatusDetailSlideListAViewModel
    {
        /// <summary>
        /// Positions in ActiveSkillList used for the two active skill slots; each read is guarded
        /// by a Count check first.
        /// </summary>
        private const int ACTIVE_SKILL_1_INDEX = 0;
        private const int ACTIVE_SKILL_2_INDEX = 1;

        public IParametersListViewModel ParametersListViewModel { get; private set; }

        public List<ICommonEquipmentThumbnailViewModel> EquipSetListParam => CreateEquipSetListViewModel();

        public bool ShowEquipSetList => true;

        public List<ISkillListViewModel> SkillListParams => CreateSkillListViewModels();

        public StatusDetailSlideListAViewModel(Program.Scripts.Domains.Character.Character character, Skill defaultSkill,
            List<Skill> activeSkillList, List<Skill> autoSkillList, List<Equipment> equipmentList,
            CharacterExperienceTable experienceList = null)
        {
            // The skill and equipment lists below are read back from this object rather than kept
            // as fields here.
            ParametersListViewModel = new ParametersListViewModel(character, defaultSkill, activeSkillList, autoSkillList,
                equipmentList, experienceList);
        }

        /// <summary>
        /// Returns four entries in the order default, active 1, active 2, auto, and the list length
        /// stays four even when entries are null. For example, with one active skill and no auto
        /// skill the result is [default, active1, null, null].
        /// </summary>
        private List<ISkillListViewModel> CreateSkillListViewModels()
        {
            SkillListViewModel defaultViewModel = null;
            if (ParametersListViewModel.DefaultSkill != null)
            {
                defaultViewModel = new SkillListViewModel(ParametersListViewModel.DefaultSkill.ResourceID,
                    SkillCategory.BasicSkill, ParametersListViewModel.DefaultSkill.Element, ParametersListViewModel.DefaultSkill.RecastTurn, ParametersListViewModel.DefaultSkill.Name,
                    ParametersListViewModel.DefaultSkill.Explanation);
            }

            Skill activeSkill1 = null;
            if (ParametersListViewModel.ActiveSkillList.Count > 0)
            {
                activeSkill1 = ParametersListViewModel.ActiveSkillList[ACTIVE_SKILL_1_INDEX];
            }

            SkillListViewModel activeSkill1ViewModel = null;
            if (activeSkill1 != null)
            {
                // Active skill entries take ResourceID from ParametersListViewModel, whereas the
                // default and auto entries use the skill's own ResourceID.
                activeSkill1ViewModel = new SkillListViewModel(ParametersListViewModel.ResourceID,
                    SkillCategory.ActiveSkill1, activeSkill1.Element, activeSkill1.RecastTurn, activeSkill1.Name,
                    activeSkill1.Explanation);
            }


            Skill activeSkill2 = null;
            if (ParametersListViewModel.ActiveSkillList.Count > 1)
            {
                activeSkill2 = ParametersListViewModel.ActiveSkillList[ACTIVE_SKILL_2_INDEX];
            }

            SkillListViewModel activeSkill2ViewModel = null;
            if (activeSkill2 != null)
            {
                activeSkill2ViewModel = new SkillListViewModel(ParametersListViewModel.ResourceID,
                    SkillCategory.ActiveSkill2, activeSkill2.Element, activeSkill2.RecastTurn, activeSkill2.Name,
                    activeSkill2.Explanation);
            }

            // Takes the first non-null auto skill, so later auto skills are not shown; an empty or
            // all-null list leaves the auto slot null.
            var autoSkill = ParametersListViewModel.AutoSkillList.FirstOrDefault(skill => skill != null);

            SkillListViewModel autoSkillViewModel = null;
            if (autoSkill != null)
            {
                // The auto skill entry passes the constant 5 where the other entries pass
                // RecastTurn.
                autoSkillViewModel = new SkillListViewModel(autoSkill.ResourceID, SkillCategory.AutoSkill,
                    autoSkill.Element, 5, autoSkill.Name, autoSkill.Explanation);
            }

            var skillListParams = new List<ISkillListViewModel>
            {
                defaultViewModel, activeSkill1ViewModel, activeSkill2ViewModel, autoSkillViewModel
            };
            return skillListParams;
        }

        public List<ICommonEquipmentThumbnailViewModel> CreateEquipSetListViewModel()
        {
            // Wraps each equipment in list order. Cast is needed because a List of
            // CharaDetailEquipThumbnailViewModel cannot be returned as a List of
            // ICommonEquipmentThumbnailViewModel. An empty equipment list gives an empty result.
            return ParametersListViewModel.EquipmentList
                .Select(equipment => new CharaDetailEquipThumbnailViewModel(equipment)).Cast<ICommonEquipmentThumbnailViewModel>()
                .ToList();
        }
    }
}
