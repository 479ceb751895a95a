/*
 * Holds the API and resource base URLs the response gives for AppStore, read from api_url and
 * resource_url.
 */
using SimpleJSON;

namespace Program.Scripts.Components.Communication.TellMeDomain.Response
{
    public class Ios
    {
        public string api_url;
        public string resource_url;

        public Ios(JSONNode node)
        {
            api_url = node["api_url"].Value;
            resource_url = node["resource_url"].Value;
        }
    }
}
