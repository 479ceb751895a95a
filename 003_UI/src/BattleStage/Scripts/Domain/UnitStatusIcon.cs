/*
 * Holds what one state icon needs to display: static state info found by effect-set ID through the
 * battle controller, and the remaining count. It gives the sprite, texts, a blink flag and an
 * ordering. Icons order first by the sort group's place among the enum values, then by priority.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Utils;
using BattleStage.Scripts.View;
using static UI.Scripts.Parts.BattleStatusChangeInfo;
using static UI.Scripts.Parts.BattleUnitStatusIcon;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain
{
    public class UnitStatusIcon : IUnitStatusIcon, IBattleStatusDetailParam, IComparable, IComparable<IUnitStatusIcon>
    {
        /// <summary>
        /// This map is static, so all icons share it; it is filled on the first comparison.
        /// </summary>
        private static Dictionary<StateSortGroup, int> _groupOrderMap = new Dictionary<StateSortGroup, int>();

        private readonly ExtraStateStaticInfo _stateInfo;
        private readonly PersistentStateRemainCountInfo _countInfo;

        public UnitStatusIcon(
            EffectSetInstanceID effectSetId,
            PersistentStateRemainCountInfo countInfo)
        {
            // Construction needs the BattleController singleton to exist and to hold info for this
            // effect-set ID.
            _stateInfo = SingletonMonoBehaviour<BattleController>.Instance.ExtraStateInfos[effectSetId];
            _countInfo = countInfo;
        }

        private static int ToOrderNumber(StateSortGroup sortGroup)
        {
            // 初期化
            if (_groupOrderMap.Count == 0)
            {
                // Enum.GetValues lists members in ascending underlying value, so the groups get 0,
                // 1, 2 in that order.
                int i = 0;
                Enum.GetValues(typeof(StateSortGroup))
                    .Cast<StateSortGroup>()
                    .Foreach(x => { _groupOrderMap[x] = i++; });
            }

            return _groupOrderMap[sortGroup];
        }


        public Sprite GetSprite()
        {
            return _stateInfo.SmallIcon;
        }

        public string Name => _stateInfo.Name;
        public string Description => _stateInfo.Description;

        public StateSortGroup SortGroup => _stateInfo.SortGroupy;
        public int Priority => _stateInfo.Priority;

        public RemainingType RemainingType => _countInfo.CountType;
        public int RemainCount => _countInfo.Value;

        public bool ShouldBlink
        {
            get
            {
                // For turn counts, 1, 0 and negative values all blink; for other count types, only
                // exactly 1 blinks.
                if (RemainingType == RemainingType.Turn)
                {
                    // 0ターン以下になることがあるので注意
                    return RemainCount <= 1;
                }

                return RemainCount == 1;
            }
        }


        public int CompareTo(IUnitStatusIcon other)
        {
            var compareNum = ToOrderNumber(SortGroup);
            var otherCompareNum = ToOrderNumber(other.SortGroup);

            // Example: this group index 0 and other index 2 gives 1, so in an ascending sort this
            // icon comes after the other.
            var otherSmaller = Math.Sign(otherCompareNum - compareNum);
            if (otherSmaller != 0)
            {
                return otherSmaller;
            }

            // Example: with equal groups, this priority 2 and other priority 5 gives 1, so this
            // icon comes after the other.
            return Math.Sign(other.Priority - Priority); // 優先度＝値が小さいほど高い
        }

        /// <summary>
        /// Null sorts before this icon, the same instance compares as 0, other types throw, and
        /// another UnitStatusIcon goes to the typed comparison.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return 1;
            }

            if (ReferenceEquals(this, obj))
            {
                return 0;
            }

            if (!(obj is UnitStatusIcon))
            {
                throw new ArgumentException($"Object must be of type {nameof(UnitStatusIcon)}");
            }

            return CompareTo((IUnitStatusIcon)(UnitStatusIcon)obj);
        }
    }
}
