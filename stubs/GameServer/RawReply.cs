// Stand-in for the game's server: a reply that is not a message list (the JSON of ApiClient.GetJson).
using System.Text;

namespace GameServer
{
    public class RawReply
    {
        public string ContentType { get; private set; }

        public byte[] Body { get; private set; }

        public RawReply(string contentType, string text)
        {
            ContentType = contentType;
            Body = Encoding.UTF8.GetBytes(text);
        }
    }
}
