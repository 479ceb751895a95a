/*
 * Mutable value struct holding a quest's display name and its new and cleared flags, which Quest
 * keeps a copy of.
 */
namespace Program.Scripts.Domains.Quest
{
    public struct Parameter
    {
        public string Name;
        public bool IsNew;
        public bool IsCleared;

        public Parameter(string name, bool isNew, bool isCleared)
        {
            Name = name;
            IsNew = isNew;
            IsCleared = isCleared;
        }
    }
}
