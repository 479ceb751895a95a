/*
 * Single-method command that sets a character's lock flag and yields the updated Character.
 */
using UniRx;

namespace Program.Scripts.Domains.Character
{
    public interface ICharacterUpdateLockCommand
    {
        IObservable<Character> UpdateLock(UniqueID id, bool isLock);
    }
}
