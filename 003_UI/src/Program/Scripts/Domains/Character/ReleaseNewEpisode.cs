/*
 * Event payload naming the character group whose new episode was released, built from a raw
 * integer ID.
 */
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Master;

namespace Program.Scripts.Domains.Character
{
    public class ReleaseNewEpisode
    {
        public ReleaseNewEpisode(int groupID)
        {
            GroupID = new GroupID(groupID);
        }

        public GroupID GroupID { get; private set; }
    }
}
