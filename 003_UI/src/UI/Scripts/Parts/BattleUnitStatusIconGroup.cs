/*
 * Shows a unit's status effects in a fixed row of icons and pages through them when there are more
 * effects than icons. Bind subscribes to a stream of status lists. Each list is padded with nulls
 * to a multiple of the icon count and split into pages of Icons.Length. A timer then cycles the
 * pages every IconGroupChangeInterval seconds. The SerialDisposable created in Awake drops the
 * previous page cycle whenever a new list arrives, so Awake must run before the first list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UtageExtensions;
using UniRx;
using static UI.Scripts.Parts.BattleUnitStatusIcon;

namespace UI.Scripts.Parts
{
    public class BattleUnitStatusIconGroup : MonoBehaviour
    {
        [SerializeField] [Header("状態変化6個以上時のアイコンを切り替える間隔(秒)")]
        private float IconGroupChangeInterval;
        [SerializeField] private BattleUnitStatusIcon[] Icons;
        [SerializeField] private Button StatusIconButton;

        private SerialDisposable _subscription;
        
        public void Bind(IObservable<IEnumerable<IUnitStatusIcon>> onUpdateStatusListAsObservable)
        {
            onUpdateStatusListAsObservable
                .Subscribe(ChangeStatusList)
                .AddTo(this);
        }

        public IObservable<Unit> OnClickStatusIconAsObservable()
        {
            return StatusIconButton.OnClickAsObservable();
        }

        private void ChangeStatusList(IEnumerable<IUnitStatusIcon> statusList)
        {
            // DefaultIfEmpty turns an empty list into one null, so there is always at least one
            // group and the modulo below never divides by zero. With 4 icons and 7 statuses,
            // padding gives 8 items, split into groups 0 and 1.
            var statusGroups = GetFilledEmptyStatusList(statusList.DefaultIfEmpty())
                .Select((x, i) => new {index = i, value = x})
                .GroupBy(x => x.index / Icons.Length, x => x.value)
                .ToArray();
            _subscription.Disposable = Observable.Interval(TimeSpan.FromSeconds(IconGroupChangeInterval))
                .Select(i => i + 1)
                .StartWith(0)
                .Select(i => (int) i % statusGroups.Length)
                .DistinctUntilChanged()
                .Select(i => statusGroups[i])
                .Subscribe(statusGroup =>
                {
                    var i = 0;
                    foreach (var status in statusGroup)
                    {
                        // Padding makes every group exactly Icons.Length long, so this index stays
                        // in range, and a null entry is passed through to ChangeIcon.
                        Icons[i++].ChangeIcon(status);
                    }
                });
        }

        /// <summary>
        /// 状態変化の数がIconの数の倍数でなければ空要素を追加しIconの数の倍数の状態変化数にする
        /// </summary>
        private IEnumerable<IUnitStatusIcon> GetFilledEmptyStatusList(IEnumerable<IUnitStatusIcon> statusList)
        {
            var statusCount = 0;
            foreach (var status in statusList)
            {
                yield return status;
                statusCount++;
            }
            var fillCount = statusCount % Icons.Length;
            // For example, 7 statuses and 4 icons give a remainder of 3, so 1 null is appended.
            var emptyCount = fillCount == 0 ? 0 : Icons.Length - fillCount;
            for (var i = 0; i < emptyCount; i++)
            {
                yield return null;
            }
        }

        void Awake()
        {
            _subscription = new SerialDisposable();
            _subscription.AddTo(this);
        }
    }
}
