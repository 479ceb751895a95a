/*
 * Wraps a single arena class ID, set once in the constructor.
 */
namespace Program.Scripts.Domains.Arena
{
    public class ArenaClassIconModel
    {
        public ArenaClassIconModel(int arenaClassID)
        {
            this.ArenaClassID = arenaClassID;
        }

        public int ArenaClassID { get; private set; }
    }
}
