/*
 * Holds title and body text plus recipient and Url lists that start empty.
 */
using System.Collections.Generic;

namespace TORVATRA.Unity
{
    public class Message
    {
        public string title;

        public string body;

        public List<string> recipients = new List<string>();

        public List<Url> urls = new List<Url>();
    }
}
