/*
 * Copies domain and port from a SocketHost model into a ChatHostServerInfomation; the static Make
 * needs no instance.
 */
using App.Models;

namespace Program.Scripts.Domains.Chat
{
    public class ChatHostServerInfomationFactory
    {
        public ChatHostServerInfomationFactory()
        {
        }

        public static ChatHostServerInfomation Make(SocketHost protobuf)
        {
            return new ChatHostServerInfomation(
                protobuf.domain,
                protobuf.port);
        }
    }
}
