using System;

using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug
{
    #if !PRODUCTION
    public
    #endif
    class DamageSimulator : BaseBehaviour
	{
        [NonSerialized]
        private ISkillBehaviour _dummyBehaviour;

		[HideInInspector]
		public MemberIndexSpec DebugActionUnitIndex;

		[HideInInspector]
		public MemberIndexSpec DebugTargetUnitIndex;

		[HideInInspector]
		public float Quantity = 100f;

		[HideInInspector]
		public DamageAdvantageType AdvantageType;

		[HideInInspector]
		public int AdditionalAttack = 0;

		[HideInInspector]
		public int AdditionalDefence = 0;

		[HideInInspector]
		public float AdditionalCriticalRate = 0;

		[HideInInspector]
		public float AdditionalCriticalDamageRate = 0;

		[HideInInspector]
		public float AdditionalBlockRate = 0;

		private DamageRange[] Damages;
		private const int INDEX_BLOCK = 0;
		private const int INDEX_CRITICAL = 1;
		private const int INDEX_NORMAL = 2;
		private const int INDEX_AVARAGE = 3;
		private const int ARRAY_SIZE = 4;

		private BattleStage.Scripts.Domain.Models.CharacterUnit _attacker { get { return FindByIndex(DebugActionUnitIndex); } }
 		private BattleStage.Scripts.Domain.Models.CharacterUnit _defender { get { return FindByIndex(DebugTargetUnitIndex); } }

		[Show]
		public ParameterBase Attack { get { return _attacker.Status.Attack; } }

		[Show]
		public ParameterBase Defense { get { return _defender.Status.Defence; } }

		[Show]
		public ParameterBase CriticalRate { get { return _attacker.Status.CriticalAttackRate; } }

		[Show]
		public ParameterBase CriticalDamageRate { get { return _attacker.Status.CriticalDamageMultipleRate; } }

		[Show]
		public ParameterBase BlockRate { get { return _defender.Status.BlockRate; } }

		public DamageRange BlockDamage { get { return Damages[INDEX_BLOCK]; } }
		public DamageRange CriticallDamage { get { return Damages[INDEX_CRITICAL]; } }
		public DamageRange NormalDamage { get { return Damages[INDEX_NORMAL]; } }
		public DamageRange AverageDamage { get { return Damages[INDEX_AVARAGE]; } }

		public bool PrepareResult()
		{
			if (SingletonMonoBehaviour<BattleController>.Instance == null) { return false; }

			// INumerations系データが初期化されていないと実行エラーが起きます
			if( TurnSituation.Current == null )
			{
				ModelRoot.Director.NextTurn();
			}

			ApplyAdditonalValuesAsTemporalVariation();

			Damages = new DamageRange[ ARRAY_SIZE ];

			Damages[INDEX_NORMAL] = CalcDamageRange(HitType.Normal);
			Damages[INDEX_BLOCK] = CalcDamageRange(HitType.Block);
			Damages[INDEX_CRITICAL] = CalcDamageRange(HitType.Critical);
			Damages[INDEX_AVARAGE] = CalcAverageDamage();

			return true;
		}

		private void ApplyAdditonalValuesAsTemporalVariation()
		{
			_attacker.Status.Attack.ClearTemporalModifiers();
			_attacker.Status.Attack.AddTemporalVariation(_dummyBehaviour, AdditionalAttack);

			_attacker.Status.CriticalAttackRate.ClearTemporalModifiers();
			_attacker.Status.CriticalAttackRate.AddTemporalVariation(_dummyBehaviour, AdditionalCriticalRate);

			_attacker.Status.CriticalDamageMultipleRate.ClearTemporalModifiers();
			_attacker.Status.CriticalDamageMultipleRate.AddTemporalVariation(_dummyBehaviour, AdditionalCriticalDamageRate);

			_defender.Status.Defence.ClearTemporalModifiers();
			_defender.Status.Defence.AddTemporalVariation(_dummyBehaviour, AdditionalDefence);

			_defender.Status.BlockRate.ClearTemporalModifiers();
			_defender.Status.BlockRate.AddTemporalVariation(_dummyBehaviour, AdditionalBlockRate);
		}

		private DamageRange CalcDamageRange(HitType hitType)
		{
			var element = PickElement();

			using (DebugMinMaxRandom.ReplaceBattleMain())
			{
				var damage1 = (int)BattleFormulas.Instance.NewTemporalDamage(_attacker, _defender, Quantity, hitType, element);
				var damage2 = (int)BattleFormulas.Instance.NewTemporalDamage(_attacker, _defender, Quantity, hitType, element);
				var avarage = (damage1 + damage2) / 2;
				return new DamageRange(Mathf.Min(damage1, damage2), Mathf.CeilToInt(avarage), Mathf.Max(damage1, damage2));
			}
		}

		private DamageRange CalcAverageDamage()
		{
			var criticalRate = (float)_attacker.Status.CriticalAttackRate;
			var blockRate = (float)_defender.Status.BlockRate;

			criticalRate *= 1 - (float)_defender.Status.BlockRate;
			blockRate *= 1 - (float)_attacker.Status.CriticalAttackRate;
			var normalRate = 1 - criticalRate - blockRate;

			var min = Mathf.Min(Damages[INDEX_NORMAL].Min, Damages[INDEX_BLOCK].Min, Damages[INDEX_CRITICAL].Min);
			var max = Mathf.Max(Damages[INDEX_NORMAL].Max, Damages[INDEX_BLOCK].Max, Damages[INDEX_CRITICAL].Max);

			var middle = (Damages[INDEX_NORMAL].Middle * normalRate)
						 + (Damages[INDEX_BLOCK].Middle * blockRate)
						 + (Damages[INDEX_CRITICAL].Middle * criticalRate);

			return new DamageRange(min, (int)middle, max);
		}

		private Domain.BattleUnit.Element PickElement()
		{
			var element = _defender.MasterData.Element;
			switch (AdvantageType)
			{
				case DamageAdvantageType.Advantageous:
					return element.GetInferiorOne();
				case DamageAdvantageType.Disadvantagions:
					return element.GetSuperiorOne();
				default:
					return element;
			}
		}

		private BattleStage.Scripts.Domain.Models.CharacterUnit FindByIndex(MemberIndexSpec index)
		{
			var intIndex = (int)index;

			var party = SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController;
			if(intIndex >= 6)
			{
				intIndex -= 6;
				party = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController;
			}

			if (party.GetBattleUnits().Count() <= intIndex) { return null;}

			return party.GetBattleUnit(intIndex).Character;
		}

        void Start ()
        {
        }

		public class DamageRange
		{
			public readonly int Min;
			public readonly int Middle;
			public readonly int Max;

			public DamageRange(int min, int middle, int max)
			{
				Min = min;
				Middle = middle;
				Max = max;
			}
		}
    }
}
