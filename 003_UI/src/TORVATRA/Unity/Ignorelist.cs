/*
 * Holds two string identifiers, id and ignorelistId, with no behavior.
 */
namespace TORVATRA.Unity
{
    public class Ignorelist
    {
        public string id;

        public string ignorelistId;
    }
}
