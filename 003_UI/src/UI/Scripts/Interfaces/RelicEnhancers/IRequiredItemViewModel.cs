/*
 * A required item whose name, count used and count held each arrive as a stream.
 */
using UniRx;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface IRequiredItemViewModel
    {
        public IObservable<string> ItemName { get; }
        public IObservable<int> ItemUsedCount { get; }
        public IObservable<int> ItemHaveCount { get; }
    }
}
