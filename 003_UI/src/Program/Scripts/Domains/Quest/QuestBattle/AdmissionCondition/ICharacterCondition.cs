/*
 * A character condition reports its CharacterConditionType and tests whether a character GroupID
 * satisfies it.
 */
using Program.Scripts.Domains.Character.Master;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Quest.QuestBattle.AdmissionCondition
{
    public interface ICharacterCondition
    {
        CharacterConditionType CharacterConditionType { get; }
        bool IsSatisfy(GroupID groupID);
    }
}
