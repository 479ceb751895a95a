/*
 * Holds two counts, greetings sent and greetings received, which are set only in the constructor
 * because their setters are private.
 */
namespace Program.Scripts.Domains.Friend.Greeting
{
    public class GreetingStatus
    {
        public GreetingStatus(int rendGreetingCount, int receivedGreetingCount)
        {
            SendGreetingCount = rendGreetingCount;
            ReceivedGreetingCount = receivedGreetingCount;
        }

        public int SendGreetingCount { get; private set; }
        public int ReceivedGreetingCount { get; private set; }
    }
}
