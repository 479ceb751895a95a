/*
 * Entry condition that admits only characters whose group is in its list. An empty list admits
 * everyone.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character.Master;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Quest.QuestBattle.AdmissionCondition
{
    public class CharacterInclude : ICharacterCondition
    {
        private readonly List<GroupID> characterGroupIdList;

        public CharacterInclude(List<GroupID> characterGroupIdList)
        {
            this.characterGroupIdList = characterGroupIdList;
        }

        public CharacterConditionType CharacterConditionType
        {
            get { return CharacterConditionType.CharacterInclude; }
        }
        public bool IsSatisfy(GroupID groupID)
        {
            // Example: with the list {3, 5}, group 5 gives true and group 4 gives false. An empty
            // list gives true for any group.
            return characterGroupIdList.Count <= 0 || characterGroupIdList.Contains(groupID);
        }
    }
}
