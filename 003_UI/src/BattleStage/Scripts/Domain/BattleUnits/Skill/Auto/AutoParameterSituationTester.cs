/*
 * Decides whether an auto-skill condition holds for the current turn. Test takes the acting unit
 * from the turn situation and the two parties from the BattleController singleton's model.
 * GetSkillUnitTypeMatchList turns the parameter's unit type into a list of candidate units, Match
 * reads the chosen stat from them, and Compare applies the parameter's operator against its
 * threshold. BattleController.Instance must be a BattleController with its Model set when Test
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.JsonParser;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.SituationTester;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.BattleUnits.Skill.Atuo;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.BattleUnits.Skill.Auto
{
    /// <summary>
    /// 自動オラクルの機能情報解析クラス
    /// </summary>
    public class AutoParameterSituationTester : ISituationTester, IJsonInitializable, IDebugDescriptable
    {
        /// <summary>
        /// 設定されているパラメータ
        /// </summary>
        private readonly SkillAutoParameter _parameter;

        /// <summary>
        /// 比較条件を作成する
        /// </summary>
        public AutoParameterSituationTester(SkillAutoParameter parameter)
        {
            // Keeps the parameter by reference, so the tester reads its current values on every
            // Test.
            _parameter = parameter;
        }

        /// <summary>
        /// Test
        /// </summary>
        /// <param name="situation"></param>
        /// <returns></returns>
        public bool Test(TurnSituation situation)
        {
            var operatorUnit = situation.CurrentSkillSitutation.Operator;
            var playerParty = ((BattleController)BattleController.Instance).Model.PlayerParty;
            var enemyParty = ((BattleController)BattleController.Instance).Model.EnemyParty;
            Party myParty;
            Party opponentParty;
            // Sides are relative to the acting unit: for an enemy operator its own party is the
            // enemy party, so Ally and Enemy in the parameter swap parties accordingly.
            if (operatorUnit.IsEnemy)
            {
                myParty = enemyParty;
                opponentParty = playerParty;
            }
            else
            {
                myParty = playerParty;
                opponentParty = enemyParty;
            }
            var unit = GetSkillUnitTypeMatchList(operatorUnit, myParty, opponentParty);

            return Match(unit);
        }

        /// <summary>
        /// 自動オラクル発動条件を満たしているかのチェックを行う
        /// </summary>
        /// <param name="targettableUnit">対象者</param>
        /// <returns>条件を満たしているかどうか</returns>
        public bool Match(List<CharacterUnit> targettableUnit)
        {
            // Both operands are cast to the same type before Compare, since float and int
            // CompareTo throw when handed a boxed value of another type.
            switch (_parameter.SkillSelectConditionStatus)
            {
                // True if any candidate meets the comparison on its HP as a percentage of initial
                // HP; for example 300 of 1200 gives 25, which passes LessThan with threshold 30.
                // An empty list gives false.
                case SkillSelectConditionStatus.HPRatio:
                    return targettableUnit.Any(x =>
                        Compare((float)x.Status.HP / x.InitialStatus.HP * 100f, (float)_parameter.Value.value)
                    );
                case SkillSelectConditionStatus.Dead:
                    // Counts candidates whose Exists is false and compares that count with the
                    // threshold cast to int, which drops any fraction; with threshold 2 and
                    // Greater, two dead units give false.
                    return Compare(targettableUnit.Count(x => !x.Exists), (int)_parameter.Value.value);
                default:
                    // Any other status never satisfies the condition.
                    return false;
            }
        }

        /// <summary>
        /// 設定条件式による比較を行う
        /// </summary>
        /// <param name="left">左辺値</param>
        /// <param name="right">右辺値</param>
        /// <returns>比較結果</returns>
        private bool Compare(IComparable left, IComparable right)
        {
            // An operator value outside these six makes the condition false.
            switch (_parameter.Comparison)
            {
                case Comparison.Greater:
                    return Grant(left, right);
                case Comparison.Less:
                    return Less(left, right);
                case Comparison.GreaterThan:
                    return GrantThan(left, right);
                case Comparison.LessThan:
                    return LessThan(left, right);
                case Comparison.Equal:
                    return Equal(left, right);
                case Comparison.NotEqual:
                    return NotEqual(left, right);
                default:
                    return false;
            }
        }

        /// <summary>
        /// 左辺値と右辺値を比較を（左辺値 > 右辺値）を行う
        /// </summary>
        /// <param name="left">左辺値</param>
        /// <param name="right">右辺値</param>
        /// <returns>結果</returns>
        protected static bool Grant(IComparable left, IComparable right)
        {
            // 等しい値の場合は × とする
            return left.CompareTo(right) > 0;
        }

        /// <summary>
        /// 左辺値と右辺値を比較を（左辺値 &lt; 右辺値）を行う
        /// </summary>
        /// <param name="left">左辺値</param>
        /// <param name="right">右辺値</param>
        /// <returns>結果</returns>
        protected static bool Less(IComparable left, IComparable right)
        {
            // 等しい値の場合は × とする
            return left.CompareTo(right) < 0;
        }

        /// <summary>
        /// 左辺値と右辺値を比較を（左辺値 >= 右辺値）を行う
        /// </summary>
        /// <param name="left">左辺値</param>
        /// <param name="right">右辺値</param>
        /// <returns>結果</returns>
        protected static bool GrantThan(IComparable left, IComparable right)
        {
            // 等しい値の場合は〇とする
            return left.CompareTo(right) >= 0;
        }

        /// <summary>
        /// 左辺値と右辺値を比較を（左辺値 &lt;= 右辺値）を行う
        /// </summary>
        /// <param name="left">左辺値</param>
        /// <param name="right">右辺値</param>
        /// <returns>結果</returns>
        protected static bool LessThan(IComparable left, IComparable right)
        {
            // 等しい値の場合は〇とする
            return left.CompareTo(right) <= 0;
        }

        /// <summary>
        /// 左辺値と右辺値を比較を（左辺値 = 右辺値）を行う
        /// </summary>
        /// <param name="left">左辺値</param>
        /// <param name="right">右辺値</param>
        /// <returns>結果</returns>
        protected static bool Equal(IComparable left, IComparable right)
        {
            return (left.CompareTo(right) == 0);
        }

        /// <summary>
        /// 左辺値と右辺値を比較を（左辺値 != 右辺値）を行う
        /// </summary>
        /// <param name="left">左辺値</param>
        /// <param name="right">右辺値</param>
        /// <returns>結果</returns>
        protected static bool NotEqual(IComparable left, IComparable right)
        {
            return !(left.CompareTo(right) == 0);
        }

        private List<CharacterUnit> GetSkillUnitTypeMatchList(
            CharacterUnit operatorUnit, Party fellowParty, Party opponentParty)
        {
            if (_parameter == null) return null;

            switch (_parameter.SkillSelectConditionUnitType)
            {
                // Self yields only the acting unit, whether or not it still exists.
                case SkillSelectConditionUnitType.Self:
                    return new List<CharacterUnit>
                    {
                        operatorUnit
                    };
                case SkillSelectConditionUnitType.Ally:
                    // ToList takes a copy of the party's units at this moment for Match to
                    // iterate.
                    return fellowParty.GetAllUnits().ToList();
                case SkillSelectConditionUnitType.Enemy:
                    return opponentParty.GetAllUnits().ToList();
                default:
                    // Unknown unit types return null rather than an empty list.
                    return null;
            }
        }

        /// <summary>
        /// Does nothing: the condition comes only from the SkillAutoParameter given to the
        /// constructor.
        /// </summary>
        public void Initialize(JSONNode node)
        {
        }

        /// <summary>
        /// Uses ToString, which this class does not override.
        /// </summary>
        public string DebugDescription => ToString();
    }
}
