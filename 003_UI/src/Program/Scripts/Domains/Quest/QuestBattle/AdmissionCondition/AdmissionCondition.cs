/*
 * Wraps one character condition for entering a quest, giving its type and checking a character
 * group against it.
 */
using Program.Scripts.Domains.Character.Master;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Quest.QuestBattle.AdmissionCondition
{
    public class AdmissionCondition
    {
        private readonly ICharacterCondition _condition;

        public AdmissionCondition(ICharacterCondition condition)
        {
            _condition = condition;
        }

        /// <summary>
        /// Reads the wrapped condition directly, so it needs a non-null condition.
        /// </summary>
        public CharacterConditionType GetConditionType
        {
            get { return _condition.CharacterConditionType; }
        }
        public bool IsSatisfy(GroupID groupID)
        {
            // A null condition admits every group.
            return _condition == null ? true : _condition.IsSatisfy(groupID);
        }
    }
}
