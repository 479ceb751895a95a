/*
 * Sends greetings, returns greetings to friends and reads the greeting status, all through the
 * greeting command. The instance is created on the first GetInstance call. The friend ID arrays
 * are forwarded unchanged as a single argument, and the command's result observable is returned as
 * is.
 */
using Program.Scripts.Domains.Friend.Greeting;
using UniRx;

namespace Program.Scripts.Components.Friend.Greeting
{
    public class GreetingComponent
    {
        private static GreetingComponent _instance;

        private IGreetingCommand _command;

        private GreetingComponent(IGreetingCommand comand)
        {
            _command = comand;
        }

        public static GreetingComponent GetInstance()
        {
            if (_instance == null)
            {
                _instance = new GreetingComponent(GreetingCommand.GetInstance());
            }
            return _instance;
        }

        /// <summary>
        /// 挨拶する
        /// </summary>
        public IObservable<GreetingResult> SendGreeting(int[] friendIDs)
        {
            return _command.SendGreeting(friendIDs);
        }

        /// <summary>
        /// お返しする
        /// </summary>
        public IObservable<GreetingResult> ReceiveGreeting(int[] friendIDs)
        {
            return _command.ReceiveGreeting(friendIDs);
        }

        public IObservable<GreetingStatus> GetGreetingStatus()
        {
            return _command.GetGreetingStatus();
        }
    }
}
