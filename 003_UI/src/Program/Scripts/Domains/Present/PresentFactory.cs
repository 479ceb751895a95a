/*
 * Builds a domain Present from its protobuf form. The ID comes from id, and the content comes
 * through PresentContentFactory with presentDetailText as its message. The Limit comes from the
 * receivable and usable expiry timestamps, each wrapped as UnixTime.
 */
using Program.Scripts.Utils;
using Protobuf = App.Models.Present;
using Program.Scripts.Domains.Present.PresentContent;

namespace Program.Scripts.Domains.Present
{
    public class PresentFactory
    {
        public PresentFactory()
        {
        }
        public static Present Make(Protobuf protobuf)
        {
            var id = new ID(protobuf.id);
            var present = PresentContentFactory.Make(protobuf.presentDetailText, protobuf.content);
            var limit = new Limit(new UnixTime(protobuf.receivableExpireDatetime), new UnixTime(protobuf.usableExpireDateTime));
            return new Present(id, limit, present);
        }
    }
}
