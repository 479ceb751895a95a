/*
 * Groups a character group's descriptive data: eponym, text, graduate, relic and an additional
 * list of texts. FlavorFactory builds it from a CharacterGroupMaster message.
 */
using Program.Scripts.Domains.Character.Flavor.Relic;
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.Flavor
{
    public class Flavor
    {
        public Flavor(Eponym eponym, Text text, Graduate graduate, Relic.Relic relic, List<Text> newTexts)
        {
            Eponym = eponym;
            Text = text;
            Graduate = graduate;
            Relic = relic;
            NewTexts = newTexts;
        }

        public Eponym Eponym { get; }
        public Text Text { get; }
        public Graduate Graduate { get; }
        public Relic.Relic Relic { get; }
        /// <summary>
        /// Holds the list that was passed in, not a copy.
        /// </summary>
        public List<Text> NewTexts { get; }
    }

    public static class FlavorFactory
    {
        public static Flavor Make(App.Models.CharacterGroupMaster protobuf)
        {
            // Eponym and text come from the nested flavor message, while graduate and relic are
            // read directly from the group master.
            var eponym = new Eponym(protobuf.flavor.eponym);
            var text = new Text(protobuf.flavor.text);
            var graduate = new Graduate(protobuf.graduate);
            var relic = RelicFactory.Make(protobuf.relic);
            // The factory always supplies an empty list of new texts.
            var newTexts = new List<Text>();
            return new Flavor(eponym, text, graduate, relic, newTexts);
        }
    }
}
