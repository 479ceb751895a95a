using Character = Program.Scripts.Domains.Character.Character;

namespace Program.Scripts.Domains.Party
{
    /// <summary>
    /// One position in a formation; Character may be null.
    /// </summary>
    public class Slot
    {
        public Slot(Character character)
        {
            Character = character;
        }

        public Character Character { get; }
    }
}
