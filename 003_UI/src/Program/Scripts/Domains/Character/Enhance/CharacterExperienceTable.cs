/*
 * Pairs a grade with a dictionary mapping int keys to long experience values.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.Enhance
{
    public class CharacterExperienceTable
    {
        public CharacterExperienceTable(int grade, Dictionary<int, long> needExperiences)
        {
            Grade = grade;
            NeedExperiences = needExperiences;
        }

        public int Grade { get; }
        public Dictionary<int, long> NeedExperiences { get; }
    }
}
