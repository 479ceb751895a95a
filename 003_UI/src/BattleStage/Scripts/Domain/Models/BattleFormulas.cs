/*
 * Computes the battle's numbers: instant and persistent damage, healing, hate, miss and bad-state
 * checks, oracle-assist damage and gauge gains, and timeline act-order values. Each formula reads
 * unit or party status and combines it with tuning constants serialized on the shared instance,
 * which is reached through ModelRoot. The damage paths share one pattern: a base value from attack
 * (against defence for instant damage), a 0.95–1.05 random factor, an element multiplier and the
 * attacker/defender change ratios, then rounding up through AdjustDamage. The miss and bad-state
 * checks gather accuracy, affectance, element and resistance values, partly through Hookable
 * callbacks, and pass them to BattleLottery objects, whose IsOccurred they return.
 */
using System.Linq;
using UnityEngine;
using Vexe.Runtime.Extensions;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Hookable;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Controller;

namespace BattleStage.Scripts.Domain.Models
{
    /// <summary>
    /// バトルの計算に使う計算式
    /// </summary>
    [System.Serializable][Vexe.Runtime.Types.DefineCategory("Element", 0), Vexe.Runtime.Types.DefineCategory("TempDamage", 1), Vexe.Runtime.Types.DefineCategory("PersistDamage", 2), Vexe.Runtime.Types.DefineCategory("Heal", 3), Vexe.Runtime.Types.DefineCategory("Timeline", 4), Vexe.Runtime.Types.DefineCategory("OA_Gauge", 5), Vexe.Runtime.Types.DefineCategory("OA_Damage", 6)] 
    public class BattleFormulas
    {
        /// <summary>
        /// Returns the object held by ModelRoot rather than a new one, so all callers read the same
        /// serialized tuning values.
        /// </summary>
        public static BattleFormulas Instance
        {
            get { return ModelRoot.Instance.BattleFormulas; }
        }

        /// <summary>
        /// Its default function returns the acting unit's BadStateAffectRate and ignores the skill
        /// data. It is invoked only by TestBadStateAffectionFailed.
        /// </summary>
        readonly
        Hookable<CharacterUnit, SkillProcessData, float>
            _getBadStateAffectance =
                new Hookable<CharacterUnit, SkillProcessData, float>((u, d) => (float)u.Status.BadStateAffectRate);

        /// <summary>
        /// Exposes the affectance Hookable itself, not a computed value, so other code can reach
        /// it.
        /// </summary>
        public Hookable<CharacterUnit, SkillProcessData, float> BadSgateAddectRateHookable
        {
            get { return _getBadStateAffectance; }
        }

        /// <summary>
        /// Its default function returns the skill effect set's AccuracyRate and ignores both units.
        /// Both the bad-state test and the normal-attack miss test invoke it.
        /// </summary>
        readonly
        Hookable<CharacterUnit, SkillProcessData, CharacterUnit, float>
            _calcSkillEffectAccuracy = new Hookable<CharacterUnit, SkillProcessData, CharacterUnit, float>((owner, data, target) => data.EffectSet.AccuracyRate);

        public Hookable<CharacterUnit, SkillProcessData, CharacterUnit, float> SkillEffectAccuracyHookable
        {
            get { return _calcSkillEffectAccuracy; }
        }

        /// <summary>
        /// Multiplies damage when the skill element beats the target's element. With the default of
        /// 1.4, a 100-point hit becomes 140.
        /// </summary>
        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "有利属性ダメージ倍率"), Vexe.Runtime.Types.HeaderVFW(0, "属性相性ダメージ倍率"), Vexe.Runtime.Types.Category("Element")] private float AdvantageousValue = 1.4f;


        /// <summary>
        /// Multiplies damage when the skill element loses to the target's element. With the default
        /// of 0.75, a 100-point hit becomes 75.
        /// </summary>
        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "不利属性ダメージ倍率"), Vexe.Runtime.Types.Category("Element")] private float DisadvantageValue = 0.75f;



        /// <summary>
        /// The constant m is added to the scaled defence in the instant-damage divisor, so a
        /// defender with zero defence still gives a divisor of m.
        /// </summary>
        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "即時ダメージ式：固定値 `m`"), Vexe.Runtime.Types.HeaderVFW(0, "即時ダメージ計算"), Vexe.Runtime.Types.Category("TempDamage")] private float TemporalDamageParam_m = 1f;

        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "即時ダメージ式：固定値 `n`"), Vexe.Runtime.Types.Category("TempDamage")] private float TemporalDamageParam_n = 250f;

        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "継続ダメージ式：固定値 `n`"), Vexe.Runtime.Types.HeaderVFW(0, "継続ダメージ計算"), Vexe.Runtime.Types.Category("PersistDamage")] private float PersistentDamageParam_n = 1f;

        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "回復量計算式：固定値 `n`"), Vexe.Runtime.Types.HeaderVFW(0, "回復量計算"), Vexe.Runtime.Types.Category("Heal")] private float HealingValueParam_n = 1f;

        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "ゲージ上昇量計算: 固定値 `p`"), Vexe.Runtime.Types.HeaderVFW(0, "オラクルアシスト・ゲージ上昇量計算"), Vexe.Runtime.Types.Category("OA_Gauge")] private float OAChargeParam_p = 5;
        
        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "ゲージ上昇量計算: 固定値 `q`"), Vexe.Runtime.Types.Category("OA_Gauge")] private float OAChargeParam_q = 10;

        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "ゲージ上昇量計算: 固定値 `r`"), Vexe.Runtime.Types.Category("OA_Gauge")] private float OAChargeParam_r = 12;

        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "ゲージ上昇量計算: 固定値 `s`"), Vexe.Runtime.Types.Category("OA_Gauge")] private float OAChargeParam_s = 10;

        [Vexe.Runtime.Types.Comment(1, "ダメージ計算: 固定値 `a`"), Vexe.Runtime.Types.HeaderVFW(0, "オラクルアシスト・ダメージ計算"), Vexe.Runtime.Types.Category("OA_Damage"),UnityEngine.SerializeField] float OADamageParam_a = 100;
        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "ダメージ計算: 固定値 `b`"), Vexe.Runtime.Types.Category("OA_Damage")] float OADamageParam_b = 1000;
        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "ダメージ計算: 固定値 `m`"), Vexe.Runtime.Types.Category("OA_Damage")] float OADamageParam_m = 10;
        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "ダメージ計算: 固定値 `n`"), Vexe.Runtime.Types.Category("OA_Damage")] float OADamageParam_n = 30;

        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "変数上昇量計算: 固定値 `n`"), Vexe.Runtime.Types.HeaderVFW(0, "タイムライン行動順変数上昇量"), Vexe.Runtime.Types.Category("Timeline")] float TimelineChargeParam_n = 1;
        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "変数上昇量計算: 固定値 `x`"), Vexe.Runtime.Types.Category("Timeline")] float TimelineChargeParam_x = 6;

        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "参戦時変数計算: 固定値 `m`"), Vexe.Runtime.Types.HeaderVFW(0, "タイムライン参戦時行動順変数値計算"), Vexe.Runtime.Types.Category("Timeline")] float TimelineDeployParam_m = 20;
        [UnityEngine.SerializeField, Vexe.Runtime.Types.Comment(1, "参戦時変数計算: 固定値 `n`"), Vexe.Runtime.Types.Category("Timeline")] float TimelineDeployParam_n = 2;


        /// <summary>
        /// Maps an advantage type that was already worked out to its multiplier. Any type other
        /// than the two listed, such as a neutral match-up, gives 1.
        /// </summary>
        public float GetElementMultiplier(DamageAdvantageType advantageType)
        {
            switch (advantageType)
            {
                case DamageAdvantageType.Advantageous:      return AdvantageousValue;
                case DamageAdvantageType.Disadvantagions :  return DisadvantageValue;
                default:                                    return 1;
            }
        }

        /// <summary>
        /// Uses the target's master-data element, not any status-level element.
        /// </summary>
        public float GetElementMultiplier(Element skillElement, CharacterUnit target)
        {
            return GetElementMultiplier(skillElement, target.MasterData.Element);
        }

        /// <summary>
        /// The superior check runs first, so it wins if both checks would hold. When neither holds,
        /// the multiplier is 1.
        /// </summary>
        public float GetElementMultiplier(Element skillElement, Element targetElement)
        {
            if (skillElement.IsSuperiorTo(targetElement))
            {
                return AdvantageousValue;
            }
            else if (skillElement.IsInferiorTo(targetElement))
            {
                return DisadvantageValue;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// The attack-to-defence ratio is scaled by quantity, random spread, element, the hit-type
        /// rate and the change ratio, then rounded up.
        /// </summary>
        public HitData NewTemporalDamage(
            CharacterUnit attacker, CharacterUnit defender, float quantity, HitType hitType,
            Element skillElement)
        {
            // A miss returns zero damage with no advantage type, and the random range below is
            // never reached.
            if (hitType == HitType.Miss)
            {
                return new HitData(0, HitDataType.TemporalMain, HitType.Miss);
            }

            var attacks = attacker.Status.Attack;
            var defences = defender.Status.Defence;

            var advantageType = skillElement.GetAdvantageTypeAgainst(defender.MasterData.Element);
            var elementMult = GetElementMultiplier(advantageType);
            var rand = Random.Main.Range(0.95f, 1.05f);

            // Defaults n=250 and m=1: attack 1000, defence 500 and quantity 1 give
            // 1000/(500/250+1) ≈ 333.3.
            var plainDamage = quantity * ((float)attacks) / (((float) defences) / TemporalDamageParam_n + TemporalDamageParam_m);
            var damageValue = plainDamage * rand * elementMult;

            // Critical applies the attacker's CriticalDamageMultipleRate, Block halves the damage,
            // and other hit types leave it unchanged.
            damageValue *= CalcDamageRate(attacker, defender, hitType);

            // The change rate is floored at 0 so damage cannot turn negative. For example, an
            // attack change of -0.5 and a defence change of 0.8 give -0.3, which is clamped to 0.
            float changeRate
                = Mathf.Max(
                    0,
                    1 + attacker.Status.ChangeAttackRatio.Value - defender.Status.ChangeDefenceRatio.Value);

            damageValue *= changeRate;

            // The advantage type is carried in the HitData along with the rounded damage.
            return new HitData(
                AdjustDamage(damageValue), advantageType, HitDataType.TemporalMain, hitType);
        }

        /// <summary>
        /// Only the hit type affects the result; neither unit's element or defence is read here.
        /// </summary>
        public float CalcDamageRate(CharacterUnit operatorUnit, CharacterUnit targetUnit, HitType hitType)
        {
            switch (hitType)
            {
                case HitType.Critical:  return (float)operatorUnit.Status.CriticalDamageMultipleRate;
                case HitType.Block:     return 0.5f;
                default:                return 1;
            }
        }
        
        /// <summary>
        /// The result depends on quantityType. HEAL scales the healer's attack, FIXED uses the base
        /// value as it is, and RATIO takes a fraction of the target's initial HP.
        /// </summary>
        public int NewHealingValue(
            CharacterUnit operatorUnit, CharacterUnit targetUnit, float skillBaseValue,
            QuantityTypeSpec quantityType = QuantityTypeSpec.HEAL)
        {
            var healValue = 0f;

            // Any other QuantityTypeSpec value falls through with healValue still 0, so the heal
            // is 0.
            switch (quantityType)
            {
                case QuantityTypeSpec.HEAL:
                    // Only HEAL gets the 0.95–1.05 random spread; FIXED and RATIO are
                    // deterministic.
                    var rand = Random.Main.Range(0.95f, 1.05f);
                    var plain = (float)operatorUnit.Status.Attack * skillBaseValue / HealingValueParam_n;
                    healValue = (float)(plain * rand);
                    break;

                case QuantityTypeSpec.FIXED:
                    healValue = skillBaseValue;
                    break;

                case QuantityTypeSpec.RATIO:
                    // RATIO uses InitialStatus.HP, not current HP. For example, 0.2 of 5000 heals
                    // 1000.
                    healValue = targetUnit.InitialStatus.HP * skillBaseValue;
                    break;
            }

            return AdjustDamage(healValue);
        }

        /// <summary>
        /// Unlike instant damage, defence takes no part here and there is no hit-type rate. Only
        /// attack, quantity, spread, element and the change ratio count.
        /// </summary>
        public HitData NewPersistentDamage(
            CharacterUnit attacker, CharacterUnit defender, float quantity,
            Element skillElement)
        {
            var advantageType = skillElement.GetAdvantageTypeAgainst(defender.MasterData.Element);
            var elementMult = GetElementMultiplier(advantageType);
            var rand = Random.Main.Range(0.95f, 1.05f);

            // With the default n=1, attack 1000 and quantity 0.1 give a base of 100 per
            // application.
            var plainDamage = ((float)attacker.Status.Attack * quantity) / PersistentDamageParam_n;
            float changeRate
                = Mathf.Max(
                    0,
                    1 + attacker.Status.ChangeAttackRatio.Value - defender.Status.ChangeDefenceRatio.Value);
            var damageValue = plainDamage * rand * elementMult * changeRate;

            return new HitData(
                AdjustDamage(damageValue), advantageType, HitDataType.Persistent);
        }

        /// <summary>
        /// The element multiplier uses the skill's element against the target's master element. The
        /// target's resistance comes from the target's own Hookable, and the other two inputs come
        /// from this class's Hookables.
        /// </summary>
        public bool TestBadStateAffectionFailed(SkillProcessData processData, CharacterUnit owner, CharacterUnit target)
        {
            float elementMult = GetElementMultiplier(processData.Element, target);
            float resistRate = target.BadStateResistRateHookable.Invoke(processData);
            float attackerAffect = _getBadStateAffectance.Invoke(owner, processData);
            float atuAccuracy = _calcSkillEffectAccuracy.Invoke(owner, processData, target);

            var lottery = new BattleLottery.NegativeEffectMissLottery(atuAccuracy, attackerAffect, elementMult, resistRate);

            return lottery.IsOccurred;
        }

        /// <summary>
        /// Only accuracy and the target's EvadeRate feed this lottery; element and affectance are
        /// not used.
        /// </summary>
        public bool TestNormalAttackFailed(SkillProcessData processData, CharacterUnit operatorUnit, CharacterUnit targetUnit)
        {
            var atuAccuracy = _calcSkillEffectAccuracy.Invoke(operatorUnit, processData, targetUnit);
            var lottery = new BattleLottery.DamageMissLottery(atuAccuracy, (float)targetUnit.Status.EvadeRate);

            return lottery.IsOccurred;
        }

        /// <summary>
        /// Scales the operator's plain Hate value by the skill base value and rounds up. For
        /// example, Hate 50 × 1.5 gives 75.
        /// </summary>
        public int NewHateValue(CharacterUnit operatorUnit, float skillBaseValue)
        {
            var value = (operatorUnit.Status.Hate.PlainValue) * skillBaseValue;

            return AdjustDamage(value);
        }

        /// <summary>
        /// Rounds up, so any positive fraction counts as at least 1. For example, 0.1 becomes 1 and
        /// 332.01 becomes 333.
        /// </summary>
        public static int AdjustDamage(float damageValue)
        {
            return Mathf.CeilToInt(damageValue);
        }

        /// <summary>
        /// Clamps a rate into the range 0 to 1.
        /// </summary>
        public static float AdjustRate(float rateValue)
        {
            return Mathf.Clamp01(rateValue);
        }

        /// <summary>
        /// Uses the whole party's TotalAttack and the oracle assist's EffectValue instead of a
        /// single attacker. No element or hit-type multiplier is applied.
        /// </summary>
        public HitData NewOracleAssistDamage(Party operatorParty, CharacterUnit target)
        {
            var attacks = operatorParty.TotalAttack;
            var defences = target.Status.Defence.Value;
            var OAMult = operatorParty.OracleAssist.EffectValue;
            var rand = Random.Main.Range(0.95f, 1.05f);

            // The constant a is added before the random factor, so it is scaled by the spread too.
            // For example, attack 5000, multiplier 2 and defence 300 give 10000/(300/30+10)+100 =
            // 600 before the random factor.
            var plainDamage = ((attacks * OAMult) / (defences / OADamageParam_n + OADamageParam_m) + OADamageParam_a) * rand;

            return new HitData(AdjustDamage(plainDamage), HitDataType.TemporalMain, HitType.Normal);
        }

        public float GetOracleAssistGaugeIncrementOnGiveDamage(
            Party fellowParty, Party opponentParty, float attackValue)
        {
            // The averages use integer division, so any remainder is dropped before the sum.
            int averageFellowMaxHp = fellowParty.TotalMaxHP / fellowParty.MemberNum;
            int averageOpponentMaxHp = opponentParty.TotalMaxHP / opponentParty.MemberNum;
            int sumOfAverageOfMaximumHp = averageFellowMaxHp + averageOpponentMaxHp;

            float numerator = attackValue;
            float denominator = sumOfAverageOfMaximumHp * 3;
            // For example, average HPs of 6000 and 10000 give a denominator of 48000. An attack
            // value of 4800 then gives 0.1 × 5/10 × 100 = 5 gauge points.
            float increment
                = (numerator/ denominator) * OAChargeParam_p / OAChargeParam_q * 100;
            return increment;
        }
        public float GetOracleAssistGaugeIncrementOnDamaged(
            Party targetParty, float damageValue)
        {
            float numerator = damageValue;
            float denominator = targetParty.TotalMaxHP;
            // Measured against the damaged party's total max HP. For example, 3000 damage out of
            // 30000 gives 0.1 × 12/10 × 100 = 12.
            float increment =
                (numerator / denominator) * OAChargeParam_r / OAChargeParam_s * 100;
            return increment;
        }

        public float GetActOrderVariableInWaveDeployValue(CharacterUnit unit)
        {
            var agility = unit.Status.Agility.Value;
            // With the defaults, agility 100 gives 100/2 + 20 = 70. The result is not clamped, so
            // it can go well above 1.
            float initializer = (agility / TimelineDeployParam_n) + TimelineDeployParam_m;

            // 意図的にAdjustRateしない
            return initializer;
        }

        public float GetActOrderVariableInitialDeployValue(CharacterUnit unit)
        {
            // In the first wave every unit starts at 0; in later waves each unit starts at its
            // master-data InitialActOrder.
            if (BattleController.Instance.IsFirstWave)
            {
                return 0;
            }

            return unit.MasterData.InitialActOrder;
        }

        /// <summary>
        /// Returns the tuning constant x as it is (6 by default).
        /// </summary>
        public float GetRandomRangeOfActOrderVariableIncrement()
        {
            return TimelineChargeParam_x;
        }

        /// <summary>
        /// Returns the reciprocal of n, so raising n shrinks how much agility contributes.
        /// </summary>
        public float GetAgilityMultiplierOfActOrderVariableIncrement()
        {
            return 1f / TimelineChargeParam_n;
        }
    }
}
