/*
 * Exposes equipment name and effect strings; only the main effect has a change observable and
 * current value, and sub and random values have no change stream here.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipmentParametersViewModel
    {
        string EquipmentName { get; }
        string MainEffect { get; }
        string SubEffect { get; }
        string SubEffectValue { get; }
        string RandomEffect { get; }
        string RandomEffectValue { get; }
        IObservable<string> ChangeMainEffectValue();
        string MainEffectCurrentValue { get; }
        string FlavorText { get; }
    }
}
