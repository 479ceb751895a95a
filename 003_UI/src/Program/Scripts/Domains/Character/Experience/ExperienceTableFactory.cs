/*
 * Pulls the experience amount out of a single LevelThreshold message as a long.
 */
using App.Models;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Master;

namespace Program.Scripts.Domains.Character.Experience
{
    public class ExperienceTableFactory
    {
        public static long Make(LevelThreshold protobuf)
        {
            return protobuf.experience;
        }
    }
}
