/*
 * Server calls to send or receive greetings for an array of friend IDs, and to read the greeting
 * status.
 */
using UniRx;

namespace Program.Scripts.Domains.Friend.Greeting
{
    public interface IGreetingRepository
    {
        IObservable<GreetingResult> SendGreeting(int[] friendIds);
        IObservable<GreetingResult> ReceiveGreeting(int[] friendIds);
        IObservable<GreetingStatus> GetGreetingStatus();
    }
}
