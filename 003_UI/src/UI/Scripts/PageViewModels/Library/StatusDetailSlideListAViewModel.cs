/*
 * Builds the first status detail page of a library character. It has a grade-stepping parameter
 * list and, for each grade, the skills to show. Skills come from each acquisition's character
 * master, keyed by grade. FirstSkillListParams picks the MinGrade entry as the starting page. The
 * equipment set section is always hidden and empty here.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Skill;
using Program.Scripts.Domains.Library.Character;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Library;
using Vexe.Runtime.Extensions;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageViewModels.Character;
namespace UI.Scripts.PageViewModels.Library
{
    public class StatusDetailSlideListAViewModel : Interfaces.Library.IStatusDetailSlideListAViewModel
    {
        public IParametersListLibraryViewModel ParametersListLibraryViewModel { get; private set; }

        public List<ICommonEquipmentThumbnailViewModel> EquipSetListParam
            => new List<ICommonEquipmentThumbnailViewModel>();

        public bool ShowEquipSetList => false;

        /// <summary>
        /// Recomputed on every read, with one skill list built per character by SkillListParams.
        /// ToDictionary throws if two acquisitions share a grade.
        /// </summary>
        public Dictionary<int, List<ISkillListViewModel>> ParameterSkillMap => _content.CharacterAcquisitions
            .Select(acquisition => acquisition.Character)
            .ToDictionary(
                character => character.Grade.Value,
                SkillListParams
            );
        /// <summary>
        /// Builds the whole map to read one entry. Throws KeyNotFoundException if no acquisition
        /// has MinGrade.
        /// </summary>
        public List<ISkillListViewModel> FirstSkillListParams => ParameterSkillMap[_content.MinGrade];

        readonly CharacterLibraryContent _content;

        public StatusDetailSlideListAViewModel(CharacterLibraryContent content)
        {
            _content = content;
            ParametersListLibraryViewModel = new ParametersListLibraryViewModel(content);
        }

        /// <summary>
        /// The order is fixed: basic skill first, then up to two active skills, then at most one
        /// auto skill. Null or missing slots are skipped. Example: a character with one active
        /// skill and no auto skill gives two entries.
        /// </summary>
        private List<ISkillListViewModel> SkillListParams(CharacterMaster characterMaster)
        {
            var skillListParams = new List<ISkillListViewModel>();
            skillListParams.Add(new SkillListViewModel(SkillCategory.BasicSkill, characterMaster.DefaultSkill,
                characterMaster));

            var activeSkillList = characterMaster.ActiveSkills.ToList();
            // IsEmpty guards the index. A null first slot is skipped, and the second slot is not
            // moved up into ActiveSkill1.
            if (!activeSkillList.IsEmpty() && activeSkillList[0] != null)
            {
                skillListParams.Add(new SkillListViewModel(SkillCategory.ActiveSkill1, activeSkillList[0], characterMaster));
            }

            if (activeSkillList.Count >= 2 && activeSkillList[1] != null)
            {
                skillListParams.Add(new SkillListViewModel(SkillCategory.ActiveSkill2, activeSkillList[1], characterMaster));
            }

            // Only the first auto skill is shown; any later ones are ignored.
            var autoSkillList = characterMaster.AutoSkills.ToList();
            if (!autoSkillList.IsEmpty() && autoSkillList[0] != null)
            {
                skillListParams.Add(new SkillListViewModel(SkillCategory.AutoSkill, autoSkillList[0], characterMaster));
            }

            return skillListParams;
        }
    }
}
