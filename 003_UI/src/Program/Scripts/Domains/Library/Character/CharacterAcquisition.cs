/*
 * Pairs a character master with its AcquiredAt. Both are fixed at construction, and neither is
 * null-checked.
 */
using Program.Scripts.Domains.Character.Master;

namespace Program.Scripts.Domains.Library.Character
{
    public class CharacterAcquisition
    {
        public CharacterAcquisition(
            CharacterMaster characterMaster,
            AcquiredAt acquiredAt)
        {
            Character = characterMaster;
            AcquiredAt = acquiredAt;
        }

        public CharacterMaster Character { get; private set; }
        public AcquiredAt AcquiredAt { get; private set; }
    }

}
