/*
 * Mutable value struct pairing an episode number with its name.
 */
namespace Program.Scripts.Domains.Quest.QuestEpisode
{
    public struct Parameter
    {
        public int Number;
        public string Name;

        public Parameter(int number, string name)
        {
            Number = number;
            Name = name;
        }
    }
}
