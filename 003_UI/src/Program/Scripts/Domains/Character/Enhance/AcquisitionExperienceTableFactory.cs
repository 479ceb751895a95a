/*
 * Turns one EnhancementExperience protobuf message into an AcquisitionExperienceTable row.
 * Material type derivation is left to MaterialTypeFactory.
 */
using App.Models;
using Program.Scripts.Domains.Character.Status;

namespace Program.Scripts.Domains.Character.Enhance
{
    public class AcquisitionExperienceTableFactory
    {
        public AcquisitionExperienceTableFactory()
        {
        }

        public static AcquisitionExperienceTable Make(EnhancementExperience protobuf)
        {
            // The protobuf grade is narrowed to int by a cast.
            int grade = (int)protobuf.grade;
            MaterialType materialType = MaterialTypeFactory.Make(protobuf);
            long experience = protobuf.experience;

            return new AcquisitionExperienceTable(grade, materialType, experience);
        }

    }
}
