/*
 * Describes a summon ticket as a present. It keeps an ID, a limit and the present content, and
 * reads its resource ID and grade from that content, so those two properties throw when the
 * content is null.
 */
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.PresentContent;
using UniRx;

namespace Program.Scripts.Domains.SummonTicket
{
    public class SummonTicket : IPresent
    {

        public SummonTicket(
            ID id,
            Limit limit,
            PresentContent present)
        {
            ID = id;
            Limit = limit;
            PresentContent = present;
        }
        public ID ID { get; }
        public string ResourceID => PresentContent.ResourceID;
        public int Grade => PresentContent.Grade;
        public Limit Limit { get; }
        public PresentContent PresentContent { get; }
    }
}
