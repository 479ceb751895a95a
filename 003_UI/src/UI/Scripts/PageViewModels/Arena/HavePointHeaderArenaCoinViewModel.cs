/*
 * Holds an arena coin count fixed at construction and exposes it as a stream. The ReactiveProperty
 * replays its current value to each new subscriber, so a late subscriber still gets the count.
 */
using UI.Scripts.Interfaces.Arena;
using UniRx;

namespace UI.Scripts.PageViewModels.Arena
{
    public class HavePointHeaderArenaCoinViewModel : IHavePointHeaderArenaCoinViewModel
    {
        public HavePointHeaderArenaCoinViewModel(int arenaCoin)
        {
            _arenaCoin.Value = arenaCoin;
        }

        public IObservable<int> ArenaCoinAsObservable
        {
            get { return _arenaCoin.AsObservable(); }
        }

        private readonly ReactiveProperty<int> _arenaCoin = new ReactiveProperty<int>();
    }
}
