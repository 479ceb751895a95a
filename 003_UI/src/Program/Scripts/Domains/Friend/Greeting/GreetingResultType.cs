/*
 * Outcomes of sending or receiving a greeting; Unknown is 0, so a default value reads as Unknown
 * rather than Success.
 */
#nullable enable

namespace Program.Scripts.Domains.Friend.Greeting
{
    /// <summary>
    /// いいねの結果用の型
    /// </summary>
    public enum GreetingResultType
    {
        Unknown = 0,
        Success = 1,
        AlreadyMaxAPSend = 2,
        AlreadyMaxAPReceive = 3,
        ReachedLimit = 4,
        AlreadySent = 5,
        IncapabilityReceivable = 6,
    }
}
