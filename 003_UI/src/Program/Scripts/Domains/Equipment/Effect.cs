/*
 * Models one equipment effect as a name, an integer value held in an IntReactiveProperty, a stat
 * category and a multiple flag. Each public constructor fills these same four fields from a
 * different source: a server Effect message, a main-effect master or a sub-effect master. Every
 * constructor routes its parameter type through ConvertEffectTarget, which maps protobuf
 * ParameterType values onto EquipRandomSubFilterType. The value is exposed as a raw int, as text
 * with a leading plus sign and as an observable of that text. MakeDummy gives a placeholder with
 * an empty name, value 0 and type Hp.
 */
using System.ComponentModel;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using Program.Scripts.Extensions;
using UniRx;

namespace Program.Scripts.Domains.Equipment
{
    public class Effect
    {
        public string Name { get; private set; }
        /// <summary>
        /// Each value the property publishes is mapped to display text; a UniRx reactive property
        /// sends its current value on subscribe, so a subscriber first sees text such as "+0" and
        /// then one string per change.
        /// </summary>
        public IObservable<string> ValueStringObservable => _value.Select(ToDisplayString);

        /// <summary>
        /// The plus sign is added unconditionally; for example, 5 gives "+5" and 0 gives "+0".
        /// </summary>
        private string ToDisplayString(int value)
        {
            return "+" + value;
        }

        public string Value => ToDisplayString(_value.Value);

        public int RawValue => _value.Value;

        public EquipRandomSubFilterType EffectParameterType => _effectParameterType;

        /// <summary>
        /// This is the enum's underlying integer, so it depends on how EquipRandomSubFilterType
        /// numbers its members.
        /// </summary>
        public int EffectTypeID => (int)_effectParameterType;

        public bool Multiple => _multiple;

        private readonly bool _multiple;
        private readonly IntReactiveProperty _value;
        private readonly EquipRandomSubFilterType _effectParameterType;

        /// <summary>
        /// Only MakeDummy reaches this constructor; it gives no multiple flag, type Hp, an empty
        /// name and value 0.
        /// </summary>
        private Effect()
        {
            _multiple = false;
            _effectParameterType = EquipRandomSubFilterType.Hp;
            Name = string.Empty;
            _value = new IntReactiveProperty(0);
        }
        
        public Effect(App.Models.Effect effectProto)
        {
            // The proto's multiply field feeds Multiple, and currentvalue becomes the starting
            // value of the reactive property.
            _multiple = effectProto.multiply;
            _effectParameterType = ConvertEffectTarget(effectProto.type);
            Name = effectProto.name;
            _value = new IntReactiveProperty(effectProto.currentvalue);
        }

        public Effect(MainEffectMaster master)
        {
            _multiple = false;
            // The master type is first turned into a protobuf ParameterType so the shared mapping
            // applies; main effects never set Multiple and start at the master's MaxValue.
            _effectParameterType = ConvertEffectTarget(master.Type.MakeMainEffectParameterType());
            Name = master.Name;
            _value = new IntReactiveProperty((int)master.MaxValue);
        }

        public Effect(SubEffectMaster master)
        {
            _multiple = master.IsRaiseRatio;
            // Sub effects take Multiple from IsRaiseRatio and start at the master's Value, with
            // their type converted through MakeSubEffectParameterType.
            _effectParameterType = ConvertEffectTarget(master.Type.MakeSubEffectParameterType());
            Name = master.Name;
            _value = new IntReactiveProperty((int)master.Value);
        }

        private EquipRandomSubFilterType ConvertEffectTarget(App.Models.Effect.ParameterType effectProtoType)
        {
            // Fourteen ParameterType members are mapped, some to differently named targets, such
            // as SPD to Agility, AGGRESSIVE to Hate and DEFENSE_RATE to BlockRate. Any member not
            // listed reaches default and throws, which aborts whichever constructor called this
            // method.
            switch (effectProtoType)
            {
                case App.Models.Effect.ParameterType.HP:
                    return EquipRandomSubFilterType.Hp;
                case App.Models.Effect.ParameterType.ATTACK:
                    return EquipRandomSubFilterType.Attack;
                case App.Models.Effect.ParameterType.DEF:
                    return EquipRandomSubFilterType.Defense;
                case App.Models.Effect.ParameterType.SPD:
                    return EquipRandomSubFilterType.Agility;
                case App.Models.Effect.ParameterType.AGGRESSIVE:
                    return EquipRandomSubFilterType.Hate;
                case App.Models.Effect.ParameterType.ADDITIONAL_STATUS_AFFECTION:
                    return EquipRandomSubFilterType.BadStateAffectRate;
                case App.Models.Effect.ParameterType.ADDITIONAL_STATUS_RESISTANCE:
                    return EquipRandomSubFilterType.BadStateResistRate;
                case App.Models.Effect.ParameterType.EVADE_RATE:
                    return EquipRandomSubFilterType.EvadeRate;
                case App.Models.Effect.ParameterType.DEFENSE_RATE:
                    return EquipRandomSubFilterType.BlockRate;
                case App.Models.Effect.ParameterType.CRITICAL_ATTACK_RATE:
                    return EquipRandomSubFilterType.CriticalAttackRate;
                case App.Models.Effect.ParameterType.CRITICAL_DAMAGE_MULTIPLE:
                    return EquipRandomSubFilterType.CriticalDamageMultipleRate;
                case App.Models.Effect.ParameterType.ADDITIONAL_ATTACK_RATE:
                    return EquipRandomSubFilterType.AdditionalAttackRate;
                case App.Models.Effect.ParameterType.SURPRISE_ATTACK_RATE:
                    return EquipRandomSubFilterType.SuddenAttackRate;
                case App.Models.Effect.ParameterType.COUNTER_ATTACK_RATE:
                    return EquipRandomSubFilterType.CounterAttackRate;
                default:
                    throw new InvalidEnumArgumentException("不正なランダム効果エフェクトタイプです。" + effectProtoType);
            }
        }

        public static Effect MakeDummy()
        {
            // Each call returns a new instance, so dummy effects never share a value property.
            return new();
        }
    }
}
