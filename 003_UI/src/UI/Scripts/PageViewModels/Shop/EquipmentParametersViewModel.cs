/*
 * Exposes an equipment's name, effect names, effect values and flavor text, copied once at
 * construction into get-only properties. Later changes to the equipment are therefore not
 * reflected here.
 */
using UI.Scripts.Interfaces.Equipment;
using Program.Scripts.Domains.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.Shop
{
    public class EquipmentParametersViewModel : IEquipmentParametersViewModel
    {
        public EquipmentParametersViewModel(Program.Scripts.Domains.Equipment.Equipment equipment)
        {
            EquipmentName = equipment.EquipmentName;
            MainEffect = equipment.MainEffect;
            
            // Effect values are stored as they come from the equipment, with no unit added in this
            // constructor.
            MainEffectCurrentValue = equipment.MainEffectCurrentValue;
            SubEffect = equipment.SubEffect;
            SubEffectValue = equipment.SubEffectValue;
            RandomEffect = equipment.RandomEffect;
            RandomEffectValue = equipment.RandomEffectValue;
            FlavorText = equipment.FlavorText;
        }
        
        public string EquipmentName { get; }
        
        public string MainEffect { get; }
        
        public string MainEffectCurrentValue { get; }
        
        public string SubEffect { get; }
        
        public string SubEffectValue { get; }
        
        public string RandomEffect { get; }
        
        public string RandomEffectValue { get; }
        
        public string FlavorText { get; }
        
        /// <summary>
        /// Observable.Return emits one empty string and then completes, so subscribers get a single
        /// empty value and no later updates.
        /// </summary>
        public IObservable<string> ChangeMainEffectValue()
        {
            return Observable.Return(string.Empty);
        }

        /// <summary>
        /// Adds a percent sign to every effect type except Main, whose value shows as a plain digit
        /// (as the status view does); for example 15 becomes "15%", while 15 with Main stays "15".
        /// </summary>
        private string ToValueWithUnit(int value, EffectType effectType)
        {
            return value + (effectType == EffectType.Main ? string.Empty : "%");
        }
    }
}
