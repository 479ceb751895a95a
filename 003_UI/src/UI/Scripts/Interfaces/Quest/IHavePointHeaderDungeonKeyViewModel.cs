/*
 * Stream of the dungeon key count shown in the header.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface IHavePointHeaderDungeonKeyViewModel
    {
        IObservable<int> DungeonKeyAmojunt { get; }
    }
}
