/*
 * Read-only view of a present: its ID, resource string, int grade, Limit and PresentContent.
 */
using Program.Scripts.Domains.Present.PresentContent;

namespace Program.Scripts.Domains.Present
{
    public interface IPresent
    {
        ID ID { get; }
        string ResourceID { get; }
        int Grade { get; }
        Limit Limit { get; }
        PresentContent.PresentContent PresentContent { get; }
    }
}
