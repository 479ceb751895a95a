/*
 * Builds one address set per platform from the response's config object, reading the ios,
 * google_play and torvatra_games keys.
 */
using SimpleJSON;

namespace Program.Scripts.Components.Communication.TellMeDomain.Response
{
    public class Config
    {
        public Ios ios;
        public GooglePlay google_play;
        public TorvatraGames torvatra_games;

        public Config(JSONNode node)
        {
            ios = new Ios(node["ios"]);
            google_play = new GooglePlay(node["google_play"]);
            torvatra_games = new TorvatraGames(node["torvatra_games"]);
        }
    }
}
