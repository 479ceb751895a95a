/*
 * Holds a my-page character's ids and its normal and leave talk lists, and hands out one talk
 * picked at random from those that pass a period check. Each getter filters its list on the talk's
 * PeriodDateTime, and it returns null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Utils;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Domains
{
    public class MyPageCharacterModel
    {
        private List<MyPageCharacterTalk> _normalTalks;
        private List<MyPageCharacterTalk> _leaveTalks;

        private readonly List<MyPageCharacterVoice> _normalVoices;
        private readonly List<MyPageCharacterVoice> _leaveVoices;

        /// <summary>
        /// Leaves GroupID and both talk lists unset; the Get methods read those lists.
        /// </summary>
        public MyPageCharacterModel(string characterResourceID, string characterBaseID)
        {
            CharacterResourceID = characterResourceID;
            CharacterBaseID = characterBaseID;
        }

        public MyPageCharacterModel(MyPageCharacter chara)
        {
            CharacterResourceID = chara.ResourceID;
            CharacterBaseID = chara.ResourceID;

            GroupID = chara.GroupID;

            _normalTalks = chara.NormalTalks;
            _leaveTalks = chara.LeaveTalks;
        }

        public GroupID GroupID { get; }

        public string CharacterResourceID { get; }

        public string CharacterBaseID { get; }

        /// <summary>
        /// Builds a new filtered list on every call, so the current time window is checked each
        /// time, not cached.
        /// </summary>
        public MyPageCharacterTalk GetNormalTalk()
        {
            var list = _normalTalks
                .Where(d => d.PeriodDateTime.IsAvailable)
                .ToList();

            return list.IsNullOrEmpty() ? null : list.RandomElement();
        }

        /// <summary>
        /// Draws from the normal talks, keeping those whose period is marked as an event rather
        /// than those that are merely available.
        /// </summary>
        public MyPageCharacterTalk GetEventTalk()
        {
            var list = _normalTalks
                .Where(d => d.PeriodDateTime.IsEvent)
                .ToList();

            return list.IsNullOrEmpty() ? null : list.RandomElement();
        }

        /// <summary>
        /// Uses the same availability filter as GetNormalTalk, applied to the leave talks.
        /// </summary>
        public MyPageCharacterTalk GetLeaveTalk()
        {
            var list = _leaveTalks
                .Where(d => d.PeriodDateTime.IsAvailable)
                .ToList();

            return list.IsNullOrEmpty() ? null : list.RandomElement();
        }
    }
}
