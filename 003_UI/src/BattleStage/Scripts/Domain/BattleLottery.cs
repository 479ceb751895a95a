/*
 * Rolls battle lotteries once, at construction, and exposes each outcome and its damage multiplier
 * through ILottery. Critical hits use the given critical multiplier. Blocks use 0.5 unless the
 * quantity type is fixed. Misses always give 0. Each roll goes through
 * BattleHelper.ExecModelLottery with its rate, and an instance never rerolls.
 */
using UnityEngine;
using BattleStage.Scripts.Domain.BattleUnit.Skill;

namespace BattleStage.Scripts.Domain
{
    /// <summary>
    /// バトルで用いる抽選クラス群
    /// </summary>
    public static class BattleLottery
    {
        //影響を受けない倍率
        private const float NotDamageInfluenceValue = 1f;

        //ダメージを受けない
        private const float NotDamageValue = 0f;

        //ブロック時の固定倍率
        public const float BlockFixedMagnificationRate = 0.5f;

        /// <summary>
        /// A multiplier of 1 means the lottery leaves damage unchanged, so callers can pair
        /// IsOccurred with GetMagnificationRate for each kind of roll.
        /// </summary>
        public interface ILottery
        {
            bool IsOccurred { get; }
            float GetMagnificationRate();
        }

        /// <summary>
        /// クリティカル抽選クラス
        /// </summary>
        public class CriticalLottery : ILottery
        {
            private float _criticalDamageMagnitudeRate;
            private bool _isOccurred;

            public CriticalLottery(float criticalAttackRate, float criticalDamageMagnitudeRate)
            {
                _isOccurred = BattleHelper.ExecModelLottery(criticalAttackRate);
                _criticalDamageMagnitudeRate = criticalDamageMagnitudeRate;
            }

            public bool IsOccurred
            {
                get { return _isOccurred; }
            }


            public float GetMagnificationRate()
            {
                // For example, a critical multiplier of 1.5 gives 1.5 on a hit and 1 otherwise.
                return _isOccurred ? _criticalDamageMagnitudeRate : NotDamageInfluenceValue;
            }
        }

        /// <summary>
        /// スキル防御時の抽選処理
        /// </summary>
        public class BlockLottery : ILottery
        {
            private QuantityTypeSpec _quantityType;
            private bool _isOccurred;

            public BlockLottery(float blockRate, QuantityTypeSpec quantityType)
            {
                _isOccurred = BattleHelper.ExecModelLottery(blockRate);
                _quantityType = quantityType;
            }

            public bool IsOccurred
            {
                get { return _isOccurred; }
            }

            public float GetMagnificationRate()
            {
                // With a fixed quantity the block outcome is ignored, and the multiplier stays 1
                // even when IsOccurred is true.
                if (_quantityType == QuantityTypeSpec.FIXED)
                {
                    return NotDamageInfluenceValue;
                }

                return _isOccurred ? BlockFixedMagnificationRate : NotDamageInfluenceValue;
            }
        }

        /// <summary>
        /// ＭＩＳＳ抽選クラス
        /// </summary>
        public abstract class MissLottery : ILottery
        {
            private bool _isMiss;

            public bool IsOccurred
            {
                get { return _isMiss; }
            }

            public float GetMagnificationRate()
            {
                // Returns 0 whether or not the miss occurred, so this value only carries meaning
                // when IsOccurred is true.
                return NotDamageValue;
            }

            /// <summary>
            /// 指定した成功率を元に抽選を行う
            /// </summary>
            protected void ExecLottery(float grantRate)
            {
                // Rates outside 0–1 are clamped; for example, 1.3 becomes 1 and -0.2 becomes 0. A
                // miss is recorded when the success roll fails.
                var rate = Mathf.Clamp01(grantRate);
                _isMiss = !BattleHelper.ExecModelLottery(rate);
            }
        }

        /// <summary>
        /// デバフによるＭＩＳＳ抽選
        /// </summary>
        public class NegativeEffectMissLottery : MissLottery
        {
            /// <summary>
            /// 指定したフィールドを元に抽選クラスを生成する
            /// </summary>
            public NegativeEffectMissLottery(float accuracyRate, float operatorBadConditionSuccessRate,
                float attributeCompatibilityRate, float targetBadConditionFailedRate)
            {
                // Accuracy 0.9, operator bonus 0.1, compatibility 1.0 and target resistance 0.3
                // give 1.0 × 0.7 = 0.7. When resistance exceeds compatibility the product goes
                // negative and clamps to 0.
                ExecLottery((accuracyRate + operatorBadConditionSuccessRate) *
                    (attributeCompatibilityRate - targetBadConditionFailedRate));
            }
        }

        /// <summary>
        /// ダメージ処理時のＭＩＳＳ判定
        /// </summary>
        public class DamageMissLottery : MissLottery
        {
            /// <summary>
            /// 指定したフィールドを元に抽選クラスを生成する
            /// </summary>
            public DamageMissLottery(float accuracyRate, float targetAvoidRate)
            {
                // Avoidance lowers accuracy in proportion: accuracy 0.95 with avoid 0.2 gives 0.95
                // − 0.19 = 0.76.
                ExecLottery(accuracyRate - (accuracyRate * targetAvoidRate));
            }
        }
    }
}
