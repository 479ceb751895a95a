/*
 * Joins the equipment parameters and user thumbnail interfaces, adding a mutable
 * BoolReactiveProperty for equipped state, paired methods and Unit observables for click and long
 * press, and a last selected number.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface ICommonThumbnailEquipmentStatusViewModel : IEquipmentParametersViewModel,IUserEquipmentThumbnailViewModel
    {
        BoolReactiveProperty IsEquipmentCharacter { get; }
        void OnNextClickObservable();
        void OnNextLongPressObservable();
        IObservable<Unit> ClickObservable();
        IObservable<Unit> LongPressObservable();
        int LastSelectedNumber { get; }
    }
}
