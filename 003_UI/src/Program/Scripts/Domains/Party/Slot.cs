/*
 * Holds the character for one party position; Party treats a null Slot and a Slot with a null
 * Character alike, as empty.
 */
namespace Program.Scripts.Domains.Party
{
    using Character = Program.Scripts.Domains.Character.Character;

    public class Slot
    {
        public Slot(Character character)
        {
            Character = character;
        }

        public Character Character { get; }
    }
}
