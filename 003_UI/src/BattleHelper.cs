using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Vexe.Runtime.Extensions;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Skill;
using UnityEngine;
using UniRx;

#if UNITY_EDITOR
using UnityEditor;
#endif

public static class BattleHelper
{
    //ヘイトを調整する定数
    public const int HATE_OFFSET = 5;
    
    /// <summary>
    /// 候補からヘイト値を考慮してキャラクターを抽選して返す
    /// </summary>
    public static IEnumerable<CharacterUnit> SelectWithHate(List<CharacterUnit> candidateUnits, int count)
    {
        var selectedUnitCount = count;

        if (selectedUnitCount >= candidateUnits.Count)
        {
            return candidateUnits;
        }

        var result = new List<CharacterUnit>();

        var focusUnit = ModelRoot.Instance.EnemyParty.FocusTarget;
        if (candidateUnits.Remove(focusUnit))
        {
            result.Add(focusUnit);
            selectedUnitCount--;
        }

        if (selectedUnitCount == 0 || candidateUnits.Count == 0)
        {
            return result;
        }

        Enumerable.Range(0, selectedUnitCount)
                  .Foreach(i =>
                  {
                      var selectedUnit = LotteryTargetUnitWithHateParam(candidateUnits);
                      result.Add(selectedUnit);
                      candidateUnits.Remove(selectedUnit);
                  });

        return result;
    }

    /// <summary>
    /// 優先度をもってヘイト値を考慮してキャラクターを抽選して返す
    /// </summary>
    public static IEnumerable<CharacterUnit> SelectWithPrioritiesHate(IEnumerable<CharacterUnit> input,
                                                                      Func<CharacterUnit, bool> priorityCondition,
                                                                      int count)
    {
        var matchedGroup = input.Where(priorityCondition).ToList();

        var selectedUnitCount = count;

        var result = new List<CharacterUnit>();

        var focusUnit = ModelRoot.Instance.EnemyParty.FocusTarget;

        if (matchedGroup.Count < selectedUnitCount)
        {
            var nonMatchedCharacters = input.Except(matchedGroup)
                                            .ToList();

            matchedGroup.ForEach(x =>
                                 {
                                     result.Add(x);
                                     selectedUnitCount--;
                                 });

            if (nonMatchedCharacters.Count < selectedUnitCount)
            {
                result.AddRange(nonMatchedCharacters);
                return result;
            }

            //条件を満たす対象が不足している場合
            //ターゲットを取得
            if (nonMatchedCharacters.Remove(focusUnit))
            {
                result.Add(focusUnit);
                selectedUnitCount--;
            }

            if (selectedUnitCount == 0)
            {
                return result;
            }

            Enumerable.Range(0, selectedUnitCount).Foreach(i =>
                                                           {
                                                               var selectedUnit =
                                                                   LotteryTargetUnitWithHateParam(
                                                                       nonMatchedCharacters);
                                                               result.Add(selectedUnit);
                                                               nonMatchedCharacters.Remove(selectedUnit);
                                                           });
            return result;
        }

        //ターゲットを取得
        if (matchedGroup.Remove(focusUnit))
        {
            result.Add(focusUnit);
            selectedUnitCount--;
        }

        if (selectedUnitCount == 0 || matchedGroup.Count == 0)
        {
            return result;
        }

        Enumerable.Range(0, selectedUnitCount)
                  .Foreach(i =>
                  {
                      var selectedUnit = LotteryTargetUnitWithHateParam(matchedGroup);
                      result.Add(selectedUnit);
                      matchedGroup.Remove(selectedUnit);
                  });

        return result;
    }

    //ヘイト値を考慮してキャラクターを抽選して値を返す
    private static CharacterUnit LotteryTargetUnitWithHateParam(List<CharacterUnit> units)
    {
        var probabilities = units.Select(x => (float) x.Status.Hate + HATE_OFFSET).ToArray();
        var result = ExecModelLottery(probabilities);

        return units[result];
    }

    public static bool ExecModelLottery(float rate)
    {
        return BattleStage.Scripts.Domain.Random.Main.Range(0f, 1f) <= rate;
    }

    public static int ExecModelLottery(float[] weightTable)
    {
        var total = weightTable.Sum();

        var accumlated = 0f;

        var random = BattleStage.Scripts.Domain.Random.Main.value * total;
        var result = weightTable.IndexOf(x =>
                                         {
                                             accumlated += x;
                                             return accumlated >= random;
                                         });
        return result;
    }

    public static IEnumerable<T> Scan<T>(this IEnumerable<T> source, Func<T, T, T> selector)
    {
        var value = source.FirstOrDefault();
        yield return value;

        foreach (var i in source.Skip(1))
        {
            value = selector(value, i);
            yield return value;
        }
    }

    //表示用ユーティリティ
    public static T RandomForView<T>(this IEnumerable<T> source)
    {
        var count = source.Count();
        var value = UnityEngine.Random.Range(0, count);
        return source.ElementAt(value);
    }

    public static T RandomOrDefaultForView<T>(this IEnumerable<T> source)
    {
        var count = source.Count();
        var value = UnityEngine.Random.Range(0, count);
        return source.ElementAtOrDefault(value);
    }

    public static T RandomOrDefaultForView<T>(this IEnumerable<T> source, Func<T, int> weightSelector)
    {
        if (!source.Any()) return default(T);

        var weights = source.Select(weightSelector)
                            .Scan((acc, x) => acc + x);

        // 0(含) ～ 最重さ(含まない)の整数乱数を取得
        var rand = UnityEngine.Random.Range(0, weights.Last());

        // i番目のWeightが rand より大きければ i番目の要素を返す
        var index = weights.Count(x => x <= rand);
        return source.ElementAtOrDefault(index);
    }

    //パフォーマンスウェイトを行うコルーチン
    public static IEnumerator PlayPerformance(
        float performanceTime,
        Action<float> performer,
        UniRx.CancellationToken token = new UniRx.CancellationToken(),
        bool ignoreTimeScale = false)
    {
        if (token.IsCancellationRequested) yield break;
        
        if (performanceTime <= 0)
        {
            performer(1f);
            yield break;
        }

        var deltaTime = 0f;
        var getDeltaTime = !ignoreTimeScale ? new Func<float>(() => Time.deltaTime) : () => Time.unscaledDeltaTime;

        while (deltaTime < performanceTime)
        {
            var t = deltaTime / performanceTime;
            performer.Invoke(t);
            yield return null;

            if (token.IsCancellationRequested) yield break;

            deltaTime += getDeltaTime();
        }

        performer(1f);
    }

    public static IEnumerator PlayFramePerformance(
        int performanceFrameCount,
        Action<float> performer,
        UniRx.CancellationToken token = new UniRx.CancellationToken(),
        bool ignoreTimeScale = false)
    {
        var performanceTime = performanceFrameCount / 30f;
        yield return PlayPerformance(performanceTime, performer, token, ignoreTimeScale);
    }
}
