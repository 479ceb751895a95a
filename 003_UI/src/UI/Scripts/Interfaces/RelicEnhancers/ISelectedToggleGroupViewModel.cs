/*
 * Four tab toggle buttons, for default, mana, character and battle, each exposed as a stream of
 * EnhancerType values.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface ISelectedToggleGroupViewModel
    {
        public IObservable<EnhancerType> DefaultTypeToggleButton { get; }
        public IObservable<EnhancerType> ManaTypeToggleButton { get; }
        public IObservable<EnhancerType> CharacterTypeToggleButton { get; }
        public IObservable<EnhancerType> BattleTypeToggleButton { get; }
    }
}
