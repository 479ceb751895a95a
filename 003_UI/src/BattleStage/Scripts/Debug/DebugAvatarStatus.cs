using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using UnityEngine;

namespace BattleStage.Scripts.Debug
{
    #if !PRODUCTION
    public
    #endif
    class DebugAvatarStatus : MonoBehaviour
	{
		[HideInInspector]
		[Header("変更対象ユニット")]
		public BattleUnit DebugBattleUnit;

		[Header("レベル")]
		[Range(1,99)]
		public int BattleUnitLevel;

		[Header("最大HP")]
		[Range(0, 999999)]
		public int DebugMaxHp;

		[Header("現在のHP")]
		[Range(0, 999999)]
		public int DebugHp;

		[Header("攻撃力")]
		[Range(0, 99999.0f)]
		public float Attack;

		[Header("防御力")]
		[Range(0, 99999.0f)]
		public float Defence;

		[Header("素早さ")]
		[Range(0, 99999.0f)]
		public double Agility;

		[Header("ブロック率")]
		[Range(0, 999.99f)]
		public float BlockRate;

		[Header("クリティカル率")]
		[Range(0, 999.99f)]
		public float CriticalAttackRate;

		[Header("追加攻撃率")]
		[Range(0, 999.99f)]
		public float AdditionalAttackRate;

		[Header("突発攻撃率")]
		[Range(0, 999.99f)]
		public float SuddenAttackRate;

		[Header("反撃率")]
		[Range(0, 999.99f)]
		public float CounterAttackRate;

		[Header("クリティカルダメージ倍率")]
		[Range(0, 999.99f)]
		public float CriticalDamageMagnitudeRate;

		[Header("ヘイト値")]
		[Range(0, 99999.0f)]
		public int Hate;

		[Header("状態異常成功裏")]
		[Range(0, 999.99f)]
		public float BadConditionSuccessRateSpec;

		[Header("回避率")]
		[Range(0, 999.99f)]
		public float AvoidRateSpec;

		[Header("状態異常耐性率")]
		[Range(0, 999.99f)]
		public float BadConditionFailedRateSpec;

		[Header("属性")]
		public Element  Element;


		[Header("バフデバフの効果リスト")]
		public PersistentStateCollection PersistentStateCollection;

		[Header("所持スキル")]
		public CharacterSkills CharacterSkills;


		[HideInInspector]
		public MemberIndexSpec DebugActionUnitIndex;

		private PartyController PlayerPartyController
		{
			get { return SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController; }
		}

		private PartyController EnemyPartyController
		{
			get { return SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController; }
		}

		private void ChangeBattleUnit()
		{
			foreach (var unit in PlayerPartyController.AllBattleUnits)
			{
				if (DebugActionUnitIndex == unit.MemberIndex)
				{
					DebugBattleUnit = unit;
					break;
				}
			}

			foreach (var unit in EnemyPartyController.AllBattleUnits)
			{
				if (DebugActionUnitIndex == unit.MemberIndex)
				{
					DebugBattleUnit = unit;
					break;
				}
			}
		}

		public void UpdateAvatarData()
		{
		}


		public void ReloadAvatarData()
		{
		}
	}
}
