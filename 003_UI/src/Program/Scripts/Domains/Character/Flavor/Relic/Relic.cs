/*
 * Models a relic as a name, a type and a text, each a string value object. RelicFactory maps a
 * relic DTO onto these parts.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Flavor.Relic
{
    public class Name : StringValueObject
    {
        public Name(string value) : base(value)
        {
        }
    }


    public class Relic
    {
        public Relic(Name name, Type type, Text text)
        {
            Name = name;
            Type = type;
            Text = text;
        }

        public Name Name { get; }
        public Type Type { get; }
        public Text Text { get; }
    }

    public static class RelicFactory
    {
        public static Relic Make(App.Models.Relic dto)
        {
            var name = new Name(dto.name);
            var type = new Type(dto.type);
            // The DTO's description field becomes the relic's Text.
            var text = new Text(dto.description);
            return new Relic(name, type, text);
        }
    }
}
