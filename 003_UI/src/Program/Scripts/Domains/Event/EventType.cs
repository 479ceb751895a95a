/*
 * Event kinds; only LimitedQuest is defined, with value 1.
 */
namespace Program.Scripts.Domains.Event
{
    public enum EventType
    {
        LimitedQuest = 1,
    }
}
