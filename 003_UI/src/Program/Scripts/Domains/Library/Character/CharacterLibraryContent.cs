/*
 * Library entry for one group, holding its characters sorted by grade in ascending order. The
 * summary values read from the first (lowest-grade) and last (highest-grade) masters, and the Min
 * stats are the minimum status values of the lowest-grade master. OrderBy is deferred, so the sort
 * reruns on every enumeration and reflects later changes in the source sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;

namespace Program.Scripts.Domains.Library.Character
{
    public class CharacterLibraryContent
    {
        public CharacterLibraryContent(
            Group group,
            IEnumerable<CharacterAcquisition> characterAcquisitions)
        {
            Group = group;
            // OrderBy is stable, so characters with equal grades keep their source order.
            CharacterAcquisitions = characterAcquisitions.OrderBy(acquisition => acquisition.Character.Grade.Value);
        }

        public Group Group { get; private set; }
        public IEnumerable<CharacterAcquisition> CharacterAcquisitions { get; private set; }

        /// <summary>
        /// True as soon as one character in the group has an acquisition time.
        /// </summary>
        public bool IsAlreadyAcquired()
        {
            foreach (var characterAcquisition in CharacterAcquisitions) {
                if (characterAcquisition.AcquiredAt.IsAlreadyAcquired()) {
                    return true;
                }
            }
            return false;
        }
        
        public bool IsMaterial()
        {
            return Group.MaterialType == MaterialType.Material;
        }

        public int MinHp 
            => MinCharacterMaster.StatusMaster.Hp.Min;
        public int MinAttack 
            => MinCharacterMaster.StatusMaster.Attack.Min;
        public int MinDefence 
            => MinCharacterMaster.StatusMaster.Defence.Min;
        public int MinAgility 
            => MinCharacterMaster.StatusMaster.Agility.Min;
        public int MinGrade 
            => MinCharacterMaster.Grade.Value;
        public int MaxGrade 
            => MaxCharacterMaster.Grade.Value;
        public Eponym Eponym 
            => MinCharacterMaster.Eponym;
        /// <summary>
        /// Throws InvalidOperationException for a group with no characters. Every Min and Max
        /// property and Eponym is built on these two, so they throw too.
        /// </summary>
        public CharacterMaster MinCharacterMaster 
            => CharacterAcquisitions.First().Character;
        public CharacterMaster MaxCharacterMaster 
            => CharacterAcquisitions.Last().Character;
    }
}
