/*
 * Exposes an integer ArenaClassID and two integer reward numbers for that class.
 */
namespace UI.Scripts.Interfaces.Common
{
    public interface IClassRewardViewModel
    {
        int ArenaClassID { get; }
        int ArenaRewardNumber1 { get; }
        int ArenaRewardNumber2 { get; }
    }
}
