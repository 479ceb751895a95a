/*
 * Holds the display values for one skill list row. It can be built from raw values or derived from
 * a skill plus its character master, where the category decides the resource id and whether a
 * recast turn applies.
 */
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Skill;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum;
using UniRx;
using BattleStage.Scripts.Domain.BattleUnit;

namespace UI.Scripts.PageViewModels.Character
{
    public class SkillListViewModel : ISkillListViewModel
    {
        private string _resourceId;
        private SkillCategory _category;
        private Element _element;
        private int _maxRecastTurn;
        private string _name;
        private string _description;
        
        public SkillListViewModel(
            string resourceId,
            SkillCategory category,
            Element element,
            int maxRecastTurn,
            string name,
            string description)
        {
            _resourceId = resourceId;
            _category = category;
            _element = element;
            _maxRecastTurn = maxRecastTurn;
            _name = name;
            _description = description;
        }

        public SkillListViewModel(
            SkillCategory category,
            Program.Scripts.Domains.Character.Skill.Skill skill,
            CharacterMaster characterMaster)
        {
            // Some categories show the character's own resource instead of the skill's resource.
            _resourceId = category.ShouldUseCharacterIDForResourceID() ? characterMaster.ResourceID.Value : skill.ResourceID;
            _element = skill.Element;
            // Categories without a recast turn store 0, whatever the value on the skill.
            _maxRecastTurn = category.HasNoRecustTurn() ? 0 : skill.RecastTurn;
            _name = skill.Name;
            _description = skill.Explanation;
            _category = category;
        }

        public string ResourceID => _resourceId;
        public SkillCategory Category => _category;
        /// <summary>
        /// Derived from the element each time it is read, not stored.
        /// </summary>
        public ManaType Mana => ManaTypeFactory.Cast(_element);
        public int MaxRecastTurn => _maxRecastTurn;
        public string Name => _name;
        public string Description => _description;
    }
}
