/*
 * Copies the sent and received greeting counts from a greeting status message into a domain
 * GreetingStatus, with no other conversion.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Friend.Greeting;
using Program.Scripts.Extensions;
using AppModels = App.Models;

namespace Program.Scripts.Infrastructures.Factories.Friend.Greeting
{
    public static class GreetingStatusFactory
    {
        public static GreetingStatus Make(AppModels.GreetingStatus dto)
        {
            return new GreetingStatus(dto.sendGreetingCount, dto.receivedGreetingCount);
        }
    }
}
