/*
 * Holds a character's level, experience, overlimit count and four base stats, and derives
 * effective stats from equipped items. The constructor or SetEquipmentInfo flattens each
 * equipment's Main, Sub and Random effects into one list. Each stat getter returns its base value
 * while that list is null or empty; otherwise it passes the base value to CalculateStatus with the
 * matching filter type. MaxLevel rises by four per Burst from a base of 50, and
 * CalculateMaxLevelByBurstCount gives the same figure without an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Domains.Character.Status
{
    /// <summary>
    /// ステータスモデル
    /// </summary>
    public class Strength
    {
        public Strength(
            int level,
            int hp,
            int attack,
            int defense,
            int agility,
            long experience,
            int burst,
            IEnumerable<Equipment.Equipment> settingEgEquipments)
        {
            Level = level;
            this._baseHp = hp;
            this._baseAttack = attack;
            this._baseDefense = defense;
            this._baseAgility = agility;
            Experience = experience;
            Burst = burst;
            // With null equipment, _effects stays null, so every stat returns its base value until
            // SetEquipmentInfo is called.
            if (settingEgEquipments != null)
            {
                _effects = settingEgEquipments
                    .SelectMany(x => new[] { x.Main, x.Sub, x.Random })
                    .ToList();
            }
        }

		/// <summary>
		/// Max level before any overlimit; for example, Burst 2 gives 50 + 4 * 2 = 58.
		/// </summary>
		private const int MAX_LEVEL_BASE = 50;

		// オーバーリミット1回につきMaxLevelが上昇する量
		private const int ONE_OVERLIMIT_INCREASE_MAXLEVEL = 4;
		public int OneOverlimitIncreaseMaxlevel { get { return ONE_OVERLIMIT_INCREASE_MAXLEVEL; } }
		
		/// <summary>
		/// 最大レベル
		/// </summary>
		public int MaxLevel => MAX_LEVEL_BASE + ONE_OVERLIMIT_INCREASE_MAXLEVEL * Burst;

		/// <summary>
		/// 現在のレベル
		/// </summary>
		public int Level { get; }

        /// <summary>
        /// HP
        /// </summary>
        public int Hp => _effects.IsNullOrEmpty() ? _baseHp : CalculateStatus(EquipRandomSubFilterType.Hp, _baseHp);

        /// <summary>
        /// 攻撃力
        /// </summary>
        public int Attack => _effects.IsNullOrEmpty() ? _baseAttack : CalculateStatus(EquipRandomSubFilterType.Attack, _baseAttack);

        /// <summary>
        /// 防御力
        /// </summary>
        public int Defense => _effects.IsNullOrEmpty() ? _baseDefense : CalculateStatus(EquipRandomSubFilterType.Defense, _baseDefense);

        /// <summary>
        /// 素早さ
        /// </summary>
        public int Agility => _effects.IsNullOrEmpty() ? _baseAgility : CalculateStatus(EquipRandomSubFilterType.Agility, _baseAgility);

        /// <summary>
        /// 現在の経験値
        /// </summary>
        public long Experience { get; }

        /// <summary>
        /// オーバリミットによるLvMax增加 의 횟수
        /// </summary>
        public int Burst { get; }

        /// <summary>
        /// MaxLevelか
        /// </summary>
        public bool IsMaxLevel { get { return Level == MaxLevel; } }

		

        /// <summary>
        /// Base stats as received, before any equipment effect is added.
        /// </summary>
        private readonly int _baseHp;

        private readonly int _baseAttack;

        private readonly int _baseDefense;

        private readonly int _baseAgility;

        /// <summary>
        /// Flattened effects from all given equipment, three per item; null when no equipment was
        /// supplied.
        /// </summary>
        private List<Effect> _effects;

        /// <summary>
        /// Starts from original and adds each effect whose type matches. A multiple effect adds
        /// RawValue percent of the original base, not of the running total, so percentages do not
        /// compound. A flat effect adds RawValue. The int cast drops the fraction. Example:
        /// original 200 with +10% and +15 flat gives 200 + 20 + 15 = 235, and two +10% effects give
        /// 240.
        /// </summary>
        private int CalculateStatus(EquipRandomSubFilterType type, int original)
        {
            var status = (float)original;

            // original が固定値ならそのまま Rawvalue を足せばいい
            foreach (var effect in _effects.Where(x => x.EffectParameterType == type))
            {
                if (effect.Multiple)
                    status += effect.RawValue * original / 100f;
                else
                    status += effect.RawValue;
            }

            return (int)status;
        }

        /// <summary>
        /// Replaces any earlier effect list, so stats reflect only the equipment passed here.
        /// </summary>
        public void SetEquipmentInfo(IEnumerable<Equipment.Equipment> settingEgEquipments)
        {
            _effects = settingEgEquipments
                .SelectMany(x => new[] { x.Main, x.Sub, x.Random })
                .ToList();
        }

        /// <summary>
        /// Same formula as MaxLevel; for example, a count of 3 gives 62.
        /// </summary>
        public static int CalculateMaxLevelByBurstCount(int burstCount) => MAX_LEVEL_BASE + ONE_OVERLIMIT_INCREASE_MAXLEVEL * burstCount;

        public override string ToString()
        {
            // Hp, Attack, Defense and Agility here are the effective values with equipment effects
            // included.
            return $"[Strength: Level={Level}, Hp={Hp}, Attack={Attack}, Defense={Defense}, Agility={Agility}, Experience={Experience}, Burst={Burst}]";
        }

    }
}
