/*
 * Holds a single formatted string and has no behavior of its own.
 */
namespace TORVATRA.Unity
{
    public class Address
    {
        public string formatted;
    }
}
