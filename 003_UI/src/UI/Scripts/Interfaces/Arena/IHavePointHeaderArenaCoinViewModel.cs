/*
 * Header value: an int stream of the arena coin count.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IHavePointHeaderArenaCoinViewModel
    {
        IObservable<int> ArenaCoinAsObservable { get; }
    }
}
