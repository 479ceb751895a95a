/*
 * One row of the experience table: the experience a material of a given grade and material type
 * gives, with a same-element bonus applied on request.
 */
using Program.Scripts.Domains.Character.Status;

namespace Program.Scripts.Domains.Character.Enhance
{
    public class AcquisitionExperienceTable
    {
        const float SAME_ELEMENT_MULTIPLY = 1.5f;
        public AcquisitionExperienceTable(int grade, MaterialType materialType, long experience)
        {
            Grade = grade;
            MaterialType = materialType;
            Experience = experience;
        }

        public int Grade { get; }
        public MaterialType MaterialType { get; }
        public long Experience { get; }

        /// <summary>
        /// The bonus multiplies by 1.5 and truncates toward zero, e.g. 100 gives 150 and 101 gives
        /// 151 (151.5 truncated).
        /// </summary>
        public long GetAcquireExperience(bool isSameElement)
        {
            return (long)(isSameElement ? Experience * SAME_ELEMENT_MULTIPLY : Experience);
        }
    }
}
