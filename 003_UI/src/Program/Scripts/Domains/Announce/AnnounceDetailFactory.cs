/*
 * Converts the protobuf detail message into AnnounceDetail, narrowing its ID with an explicit int
 * cast.
 */
namespace Program.Scripts.Domains.Announce
{
    public class AnnounceDetailFactory
    {
        public static AnnounceDetail Make(App.Models.AnnounceDetail protobuf) {
            return new AnnounceDetail((int)protobuf.announceID, protobuf.announceURL);
        }
    }
}
