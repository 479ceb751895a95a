/*
 * Holds the character shown on the main menu screen: its ID, resource ID and group ID, plus two
 * talk lists, one labelled normal and one labelled leave. All of them are fixed at construction.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;

namespace Program.Scripts.Domains.MyData
{
    public class MyPageCharacter
    {
        public MyPageCharacter(ID id, string resourceID, GroupID groupID, List<MyPageCharacterTalk> normalTalks, List<MyPageCharacterTalk> leaveTalks)
        {
            ID = id;
            ResourceID = resourceID;
            GroupID = groupID;
            NormalTalks = normalTalks;
            LeaveTalks = leaveTalks;
        }
        public ID ID { get; }
        public string ResourceID { get; }
        public GroupID GroupID { get; }
        public List<MyPageCharacterTalk> NormalTalks { get; }
        public List<MyPageCharacterTalk> LeaveTalks { get; }
    }
}
