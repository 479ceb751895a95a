/*
 * Pairs a present's ID and deadlines with its content. ResourceID and Grade are read through
 * PresentContent, so a Present built with null content throws when either of them is read.
 */
using Protobuf = App.Models.PresentContent;
using Program.Scripts.Domains.Present.PresentContent;

namespace Program.Scripts.Domains.Present
{
    public class Present : IPresent
    {
        public Present(ID id, Limit limit, PresentContent.PresentContent present)
        {
            ID = id;
            Limit = limit;
            PresentContent = present;
        }

        public ID ID { get; }
        public string ResourceID => PresentContent.ResourceID;
        public int Grade => PresentContent.Grade;
        public Limit Limit { get; }
        public PresentContent.PresentContent PresentContent { get; }
    }
}
