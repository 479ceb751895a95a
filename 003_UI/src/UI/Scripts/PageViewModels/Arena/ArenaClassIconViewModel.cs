/*
 * Holds an arena class ID in a ReactiveProperty. OnModelChanged exposes that property as a Unit
 * stream, so a subscriber is notified with the current value when it subscribes.
 */
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Arena;
using UniRx;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Arena
{
    public class ArenaClassIconViewModel : IArenaClassIconViewModel
    {
        private ReactiveProperty<int> _arenaClassID = new ReactiveProperty<int>();

        public ArenaClassIconViewModel(int arenaClassID)
        {
            // The constructor is the only place that sets this value, so subscribers see just the
            // initial notification.
            _arenaClassID.Value = arenaClassID;
        }

        public int ArenaClassID => _arenaClassID.Value;

        public IObservable<Unit> OnModelChanged()
        {
            return _arenaClassID.AsUnitObservable();
        }
    }
}
