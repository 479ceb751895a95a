/*
 * Stream of the E dungeon key count shown in the header.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface IHavePointHeaderEDungeonKeyViewModel
    {
        IObservable<int> EDungeonKeyAmojunt { get; }
    }
}
