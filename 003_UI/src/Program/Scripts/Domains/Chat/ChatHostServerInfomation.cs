/*
 * Holds a chat server's domain and port as strings; the constructor overwrites their null initial
 * values.
 */
namespace Program.Scripts.Domains.Chat
{
    public class ChatHostServerInfomation
    {
        /// <summary>
        /// ドメイン
        /// </summary>
        public string Domain { get; } = null;

        /// <summary>
        /// ポート
        /// </summary>
        public string Port { get; } = null;

        public ChatHostServerInfomation(string domain, string port)
        {
            Domain = domain;
            Port = port;
        }
    }
}
