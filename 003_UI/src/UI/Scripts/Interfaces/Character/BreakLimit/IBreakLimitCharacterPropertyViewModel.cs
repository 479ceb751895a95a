/*
 * Plain, non-observable snapshot of the base character on the break-limit screen: identity, lock
 * state, grade, type, current level cap and break-limit count.
 */
using Program.Scripts.Domains.Character;

namespace UI.Scripts.Interfaces.Character.BreakLimit
{
    public interface IBreakLimitCharacterPropertyViewModel
    {
        string ResourceID { get; }
        
        string CharacterName { get; }
        
        bool IsLock { get; }
        
        int Grade { get; }

        CharacterType CharacterType { get; }
        
        int CurrentMaxLevel { get; }
        
        int CurrentBreakLimit { get; }

    }
}
