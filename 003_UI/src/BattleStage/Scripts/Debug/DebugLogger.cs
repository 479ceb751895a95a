/*
 * Collects battle progress as one growing debug text log. Every public message method builds
 * Japanese text and hands it to Add, which formats it, adds a newline, optionally echoes it to the
 * Unity console and appends it to the static log field. The log lasts until Clear is called and is
 * read back with GetLog. Attack passes its header through SkillLog, which picks a message helper
 * by effect category, and Judges writes the result line and then reuses TurnStatus and TurnOrder,
 * so entries appear in call order.
 */
namespace BattleStage.Scripts.Debug
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BattleStage.Scripts.Domain.InWaveAction;
    using BattleStage.Scripts.Domain.Models;
    using BattleStage.Scripts.Domain.Models.Core;
    using BattleStage.Scripts.Domain.Models.Skill;
    using BattleStage.Scripts.Domain.Models.Status;
    using BattleStage.Scripts.Domain.Models.Timeline;
    using BattleStage.Scripts.View;
    using Program.Scripts.Extensions;
    using Vexe.Runtime.Extensions;

    public static class DebugLogger
    {
        private const string DIALOG_TITLE = "DebugAvatarStatus";
        private const string DIALOG_SUCCESS_SAVE = "保存しました";
        private const string DIALOG_FAILURE_SAVE = "エラー\n保存できません";
        private const string DIALOG_OK = "OK";

        /// <summary>
        /// Shared by all callers; each Add appends to it and only Clear empties it.
        /// </summary>
        private static string log = string.Empty;
        /// <summary>
        /// Only controls the console echo; Add appends to the log whether or not it is set.
        /// </summary>
        private static bool _writeConsole = true;

        public static string GetLog()
        {
            return log;
        }

        public static bool WriteConsole
        {
            get { return _writeConsole; }
            set { _writeConsole = value; }
        }

        /// <summary>
        /// The message is always used as a string.Format pattern, even with no arguments, so any
        /// brace in it is read as a placeholder; TurnStatus and TurnOrder send fully built text
        /// this way.
        /// </summary>
        public static void Add(string formateLog, params object[] args)
        {
            string l = string.Format(formateLog + "\n", args);

            if (WriteConsole)
            {
                UnityEngine.Debug.unityLogger.Log(l);
            }

            log += l;
        }

        public static void Save()
        {
        }

        public static void Clear()
        {
            log = string.Empty;
        }

        public static void WaveStart(int now, int last)
        {
            Add("★★★ wave {0}/{1}が開始しました ★★★",now,last);
        }

        public static void TurnStart(int turn)
        {
            Add("▼▼▼ {0}ターン目 ▼▼▼", turn);
        }

        public static void TurnStatus(PlayerParty playerParty, EnemyParty enemyParty)
        {
            string debugMsg = "ステータス情報\n-----------\n\n";

            // A null party is skipped, and the blank line after the player units separates them
            // from the enemy units.
            if (playerParty != null)
            {
                foreach (var i in playerParty.GetAllUnits())
                {
                    debugMsg += UnitLog(i);
                }

                debugMsg += "\n";
            }

            if (enemyParty != null)
            {
                foreach (var i in enemyParty.GetAllUnits())
                {
                    debugMsg += UnitLog(i);
                }
            }

            Add(debugMsg);
        }

        private static string UnitLog(CharacterUnit character)
        {
            return string.Empty;
        }

        private static string StatusChangesLog(IPersistentState persistentState)
        {
            string s = GetStateName(persistentState.EffectSet, persistentState.Category.ToDisplayName());
            return string.Format("{0} : {1}\n", s, persistentState.GetRemainCount());
        }

        public static void TurnOrder(IEnumerable<TimelineEvent> battleTimelineOrderList)
        {
            // Lazy concatenation of both parties, walked again for each timeline event;
            // ModelRoot.Instance must have both parties set.
            var allUnit = ModelRoot.Instance.PlayerParty.GetAllUnits().Concat(ModelRoot.Instance.EnemyParty.GetAllUnits());

            String turnOrderLog = "行動順\n----------\n\n";

            battleTimelineOrderList.Foreach((timeline, index) =>
            {
                var unit = allUnit.FirstOrDefault(x => x.UnitID == timeline.UnitID);
                // An event whose unit is in neither party prints nothing, but the index still
                // advances, so with a missing second unit the lines read "1 : …" then "3 : …".
                if (unit == null)
                {
                    return;
                }

                turnOrderLog += String.Format("{0} : {1}\n", index + 1, unit.MasterData.Name);
            });


            Add(turnOrderLog);
        }

        /// <summary>
        /// Maps each action name Attack accepts to a Unity rich-text colour; an unlisted action
        /// name makes the lookup in Attack throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, string> _attackLogColors = new Dictionary<string, string>{
        {"スキル", "navy"},
        {"突発攻撃", "orange"},
        {"反撃", "yellow"},
        {"追加攻撃", "olive"},
        {"オラクルアシスト","green"}
        };

        public static void Attack(
            string actionName,
            CharacterUnit OperatorUnit,
            IEnumerable<ISkillProcessData> _processDataSet,
            ActiveSkill selectedActiveSkill,
            float GetTotalEffectValue
            )
        {
            // The header names the acting unit, the coloured action type and the skill; SkillLog
            // then appends lines for the affected targets below it.
            string debugMsg = String.Format("{0}の<color={1}>{2}!!</color> {3}!!\n",
                OperatorUnit.MasterData.Name,
                _attackLogColors[actionName],
                actionName,
                selectedActiveSkill.Skill.Name
                );

            SkillLog(ref debugMsg, OperatorUnit, _processDataSet);

            Add(debugMsg);
        }

        public static void JoinSubUnit(CharacterUnit OperatorUnit)
        {
            Add("<color=blue>" + OperatorUnit.MasterData.Name + "が出撃!!</color>");
        }

        private static void SkillLog(
            ref string debugMsg,
            CharacterUnit OperatorUnit,
            IEnumerable<ISkillProcessData> _processDataSet
            )
        {
            foreach (var processData in _processDataSet)
            {
                // Categories not listed here add no text for that effect.
                switch (processData.EffectSet.Category)
                {
                    case Category.Heal:
                    case Category.Damage:
                        // Heal and Damage lines come from the current skill situation's main
                        // targets, not from the process data's own target list.
                        var skillSituation = TurnSituation.Current.CurrentSkillSitutation;
                        foreach (var target in skillSituation.MainTargets)
                        {
                            // All quantities this effect holds for the target are summed and cast
                            // to int, so any fraction is dropped: quantities of 12.7 and 3.6 would
                            // log as 16.
                            var value = (int)processData.GetValues(target.UnitID).Select(x => x.Quantity).Sum();
                            var hitType = skillSituation.HitTypeMap.Get(target.UnitID);
                            DebugBattleMessage(ref debugMsg, OperatorUnit.MasterData.Name, target.MasterData.Name, value, hitType, target.Exists);
                        }
                        break;
                    case Category.Negative:
                    case Category.Positive:
                    case Category.Debuff:
                    case Category.Buff:
                    case Category.Other:
                        // EffectSet must be the concrete SkillEffectSet type or the cast throws
                        // InvalidCastException; the name is resolved once and reused for every
                        // target.
                        string stateName = GetStateName((BattleStage.Scripts.Domain.Models.Skill.SkillEffectSet)processData.EffectSet, processData.EffectSet.Category.ToDisplayName());
                        foreach (CharacterUnit target in processData.ProcessingTargetUnits)
                        {
                            DebugBattleMessageState(ref debugMsg, target.MasterData.Name, stateName);
                        }
                        break;
                }
            }
        }

        private static string GetStateName(BattleStage.Scripts.Domain.Models.Skill.SkillEffectSet effectSet, string altText)
        {
            if (effectSet.PersistentState == null)
            {
                // Effects without a persistent state are named by the caller's fallback, which in
                // every call here is the category's display name.
                return altText;
            }

            //Stateの名前は状態異常データベースから参照する
            var extraInfo = SingletonMonoBehaviour<BattleStage.Scripts.Controller.BattleController>
                .Instance
                .ExtraStateInfos[effectSet.InstanceID];

            // The name is the BattleController's ExtraStateInfos entry keyed by the effect set's
            // InstanceID, so that controller must exist when the log is written.
            return extraInfo.Name;
        }

        private static void DebugBattleMessage(ref string msg, string OperatorUnitName, string TargetUnitName, int dummyDamage, HitType hitType, bool exists)
        {
            // On any result but Miss the line gives the amount and the hit type's display name,
            // followed by a red defeat line when the target no longer exists; a Miss prints only
            // the hit type and no amount.
            if (hitType != HitType.Miss)
            {
                msg = msg + TargetUnitName + "に" + dummyDamage + "の" + hitType.ToDisplayName() + "!!\n";
                if (!exists)
                {
                    msg = msg + "<color=red>" + TargetUnitName + "は倒れた！</color>";
                }
            }
            else
            {
                msg = msg + hitType.ToDisplayName() + "!! " + TargetUnitName + " にダメージを与えられない!!\n";
            }
        }

        private static void DebugBattleMessageHeal(ref string msg, string OperatorUnitName, string TargetUnitName, int dummyDamage, bool exists)
        {
            msg = msg + TargetUnitName + "は" + dummyDamage + "回復!!\n";
            if (!exists)
            {
                msg = msg + "<color=#FFC0CB>" + TargetUnitName + "は蘇生した!!</color>";
            }
        }

        private static void DebugBattleMessageState(ref string msg, string TargetUnitName, string stateName)
        {
            msg = msg + TargetUnitName + " は " + stateName + " を受けた!!\n";
        }

        public static void Judges(bool judge, Domain.Models.Party winParty, IEnumerable<TimelineEvent> battleTimelineOrderList)
        {
            string debugMsg = (judge) ? " 勝利！！\n" : " 敗北・・・。\n";
            Add(debugMsg);
            // The same party is offered as both types; the cast that does not match yields null,
            // which TurnStatus skips, so only the given party's units are printed.
            TurnStatus(winParty as PlayerParty, winParty as EnemyParty);
            TurnOrder(battleTimelineOrderList);
        }
    }
}
