/*
 * Predicts a unit's agility on each of its coming turns from the modifiers on its agility
 * parameter. The table is sorted by unit turn, and each value repeats its key as Item1 and holds
 * the agility in force for turns up to and including that key. AgilityAtTurn reads the first key
 * at or after a requested turn. UpdateForcast rebuilds the table, keeping old entries that fall
 * before the director's current turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Status;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Timeline
{
    public class AgilityForcaster
    {
        int _initialTurnOfUnit;
        SortedList<int, UniRx.Tuple<int, float>> _forcastList;

        public AgilityForcaster(CharacterUnit unit, int turnOfUnit)
        {
            _initialTurnOfUnit = turnOfUnit;
            var orgAgility = unit.Status.Agility;
            InitialAgility = orgAgility.Value;

            // A turn of 0 gets a one-entry table keyed -1 holding the unit's present agility, and
            // AgilityAtTurn reaches it through its fallback to the last entry.
            if (turnOfUnit == 0)
            {
                _forcastList = CreateSimpleForcastList(unit);
                return;
            }
            _forcastList = ForcastAgility(unit, turnOfUnit);
        }

        public float InitialAgility { get; private set; }

        SortedList<int, UniRx.Tuple<int, float>> CreateSimpleForcastList(CharacterUnit unit)
        {
            return new SortedList<int, UniRx.Tuple<int, float>>
            {
                { -1, new UniRx.Tuple<int, float>(-1, unit.Status.Agility) },
            };
        }

        SortedList<int, UniRx.Tuple<int, float>> ForcastAgility(CharacterUnit unit, int baseTurnOfUnit)
        {
            var baseFactor = 0f;
            var orgAgility = unit.Status.Agility;
            var currentTurn = ModelRoot.Director.CurrentTurn;

            // modifier と PersistentState のペアを作る。IPersistentState は null もありえる
            var statePair =
                orgAgility.PersistentModifiers.ToDictionary(
                    x => x,
                    x => unit.Status.FindByBehaviourID(x.BehaviourID));

            // 加算設定
            var accumlatedAgility = orgAgility.BasicValue;

            // 変動時間とおぼしき情報
            var workingList = new SortedList<int, UniRx.Tuple<int, float>>();

            // Modifiers with no state, or with no turn limit, go straight into the lasting sum.
            // The rest are grouped by the unit turn on which they end.
            statePair.Foreach(x =>
            {
                // Modifires が State を持っていない場合
                if (x.Value == null)
                {
                    accumlatedAgility += x.Key.Quantity;
                    return;
                }

                var endTurnOfUnit = PersistentStateForcaster.GetEndTurnOfUnit(x.Value);

                // ラウンドが終わるまで持続するか、効果時間が全経過して消滅。持続中
                if (endTurnOfUnit == int.MaxValue)
                {
                    accumlatedAgility += x.Key.Quantity;
                    return;
                }

                // ラウンドの途中で切れる

                // リストの上位が先に評価されてほしいので -endTurnOfUnit を使ってソートを行う

                UniRx.Tuple<int, float> sameTickAgilityReset;
                // Several modifiers ending on the same turn merge into one entry by adding their
                // quantities.
                if (workingList.TryGetValue(-endTurnOfUnit, out sameTickAgilityReset))
                {
                    workingList[-endTurnOfUnit] = new UniRx.Tuple<int, float>(
                        endTurnOfUnit,
                        x.Key.Quantity + sameTickAgilityReset.Item2);
                    return;
                }
                workingList[-endTurnOfUnit] = new UniRx.Tuple<int, float>(endTurnOfUnit, x.Key.Quantity);
            });

            var forcastList = new SortedList<int, UniRx.Tuple<int, float>>
            {
                { int.MaxValue, new UniRx.Tuple<int, float>(int.MaxValue, accumlatedAgility) },
            };

            // Because the keys are negated, values come out in descending end turn, and each entry
            // adds its own quantity to the running sum. Example: a lasting sum of 50, plus 10
            // ending at turn 5 and 5 ending at turn 3, gives entries 5→60, 3→65 and MaxValue→50.
            // So turn 2 reads 65, turn 4 reads 60 and turn 6 reads 50.
            workingList.Values.Foreach(x =>
            {
                var turnOfUnit = x.Item1;
                accumlatedAgility += x.Item2;
                forcastList[turnOfUnit] = new UniRx.Tuple<int, float>(turnOfUnit, accumlatedAgility);
            });
            return forcastList;
        }

        public float AgilityAtTurn(int turnOfUnit)
        {
            if (turnOfUnit <= 0)
            {
                // 敵行動だったら再計算の必要なし！
                return InitialAgility;
            }

            var entry = _forcastList.FirstOrDefault(x => x.Key >= turnOfUnit);
            if ((entry as object).IsObjectNull())
            {
                entry = _forcastList.Last();
            }
            // When no key is at or above the turn, FirstOrDefault yields the default pair with key
            // 0, and the last, highest-keyed entry is used instead.
            if (entry.Key == 0)
            {
                entry = _forcastList.Last();
            }
            var agility = entry.Value.Item2;
            return agility;
        }

        public void UpdateForcast(CharacterUnit unit, int turnOfUnit)
        {
            var orgList = _forcastList.Values.ToList();
            _forcastList = ForcastAgility(unit, turnOfUnit);
            var currentTurn = ModelRoot.Director.CurrentTurn;
            // This is the smallest-keyed entry of the rebuilt table, compared below against old
            // future entries to see whether their agility differs.
            var currentSample = _forcastList.Values[0];

            foreach (var entry in orgList)
            {
                if (_forcastList.ContainsKey(entry.Item1))
                {
                    continue;
                }

                // The merge stops at the first old entry at or after the current turn. If its
                // agility differs from the new first entry, that old value is kept under
                // currentTurn - 1.
                if (entry.Item1 >= currentTurn)
                {
                    if (entry.Item2 == currentSample.Item2)
                    {
                        // もし、agility が等価なら重複箇所は省略。行動順に存在しないならチェック
                        break;
                    }

                    // 変更が合った場合には、前回のターン予告を引き継ぐ。
                    // このときのターンはシフトしていない
                    var previousForcast = currentTurn - 1;
                    _forcastList[previousForcast] = new UniRx.Tuple<int, float>(previousForcast, entry.Item2);
                    break;
                }

                // 変更のない部分は引き継ぐ。  turn は元のまま
                _forcastList.Add(entry.Item1, entry);
            }
        }
    }
}
