/*
 * Bundles the messages of one group with its ID and a publication window. Without from and end
 * times, the window is left empty.
 */
using System.Collections.Generic;
namespace Program.Scripts.Domains.MessageWindow
{
    /// <summary>
    /// MessageGroup
    /// </summary>
    public class MessageGroup
    {
        public uint Id;

        public PublicationTime Time;

        public List<Message> Messages;
        
        public MessageGroup(uint id, uint from, uint end, List<Message> messages)
        {
            Id = id;
            // The from and end values go to PublicationTime, which converts them through UnixTime.
            Time = new PublicationTime(from, end);
            Messages = messages;
        }

        public MessageGroup(uint id, List<Message> messages)
        {
            Id = id;
            Time = new PublicationTime();
            Messages = messages;
        }
    }
}
