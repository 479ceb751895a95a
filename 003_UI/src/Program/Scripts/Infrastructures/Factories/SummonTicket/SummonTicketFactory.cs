/*
 * Builds a SummonTicket from a Present message. The detail text and content go through
 * PresentContentFactory, and the id is wrapped in an ID. The receivable and usable expiry
 * timestamps become a Limit.
 */
using Present = App.Models.Present;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.PresentContent;
using Program.Scripts.Domains.SummonTicket;
using Program.Scripts.Utils;

namespace Program.Scripts.Infrastructures.Factories.SummonTicket
{
    public class SummonTicketFactory
    {
        public SummonTicketFactory()
        {
        }

        public static Domains.SummonTicket.SummonTicket Make(Present protobuf)
        {
            var content = PresentContentFactory.Make(protobuf.presentDetailText, protobuf.content);
            var id = new ID(protobuf.id);
            // The receivable expiry is passed first and the usable expiry second, each converted
            // from Unix time.
            var limit =
                new Limit(new UnixTime(protobuf.receivableExpireDatetime), new UnixTime(protobuf.usableExpireDateTime));
            return new Domains.SummonTicket.SummonTicket(id, limit, content);
        }
    }
}
