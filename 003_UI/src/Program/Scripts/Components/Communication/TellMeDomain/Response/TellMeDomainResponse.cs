/*
 * Top-level service response: the release_type string that DomainResolver switches on, plus the
 * nested per-platform config.
 */
using SimpleJSON;

namespace Program.Scripts.Components.Communication.TellMeDomain.Response
{
    public class TellMeDomainResponse
    {
        public string release_type;
        public Config config;

        public TellMeDomainResponse(JSONNode node)
        {
            release_type = node["release_type"].Value;
            config = new Config(node["config"]);
        }
    }
}
