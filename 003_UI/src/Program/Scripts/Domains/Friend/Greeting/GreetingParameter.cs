namespace Program.Scripts.Domains.Friend.Greeting
{
    /// <summary>
    /// Whether a greeting can be sent to, or received from, one friend today.
    /// </summary>
    public class GreetingParameter
    {
        public GreetingParameter(bool canSendGreeting, bool canReceivesGreeting)
        {
            CanSendGreeting = canSendGreeting;
            CanReceivesGreeting = canReceivesGreeting;
        }

        public bool CanSendGreeting { get; private set; }

        public bool CanReceivesGreeting { get; private set; }
    }
}
