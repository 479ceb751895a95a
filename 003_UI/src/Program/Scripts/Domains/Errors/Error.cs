/*
 * Server error with a numeric code, a message and an ID; the two constants give fixed codes for
 * quest-related errors.
 */
namespace Program.Scripts.Domains.Errors
{
    public class Error
    {
        public const uint QUEST_NOT_OPEN = 41208;
        public const uint QUEST_CHALLENGE_COUNT_EXCESS = 41209;

        public Error(uint code, string message, string id)
        {
            Code = code;
            Message = message;
            ID = id;
        }

        public uint Code { get; }
        public string Message { get; }
        public string ID { get; }

    }
}
