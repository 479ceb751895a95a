/*
 * Entry condition that rejects characters whose group is in its list. An empty list rejects no
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character.Master;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Quest.QuestBattle.AdmissionCondition
{
    public class CharacterExclude : ICharacterCondition
    {
        private readonly List<GroupID> characterGroupIdList;

        public CharacterExclude(List<GroupID> characterGroupIdList)
        {
            this.characterGroupIdList = characterGroupIdList;
        }

        public CharacterConditionType CharacterConditionType
        {
            get { return CharacterConditionType.CharacterExclude; }
        }

        public bool IsSatisfy(GroupID groupID)
        {
            // Example: with the list {3, 5}, group 5 gives false and group 4 gives true. Contains
            // compares entries using GroupID's Equals.
            return characterGroupIdList.Count <= 0 || !characterGroupIdList.Contains(groupID);
        }
    }
}
