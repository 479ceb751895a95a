/*
 * Shows one unit's icon and a row per status, taking the group from Bind and each status list from
 * that group's stream. Bind removes the old rows and the previous group's subscriptions before
 * anything else, so rows from an earlier unit never remain. The icon load and the status stream
 * share one CompositeDisposable held in a SerialDisposable. They are released together on the next
 * Bind or when the object is destroyed.
 */
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.BattleStatusDetailGroupNode
{
    /// <summary>
    /// A unit's icon and one row per status on it, rebuilt whenever its statuses change.
    /// </summary>
    public class BattleStatusDetailGroupNode : MonoBehaviour
    {
        [SerializeField] private Image _unitIcon;
        [SerializeField] private BattleStatusChangeInfo _statusInfoPrefab;
        [SerializeField] private Transform _statusInfoParent;

        private readonly List<BattleStatusChangeInfo> _rows = new List<BattleStatusChangeInfo>();
        private readonly SerialDisposable _binding = new SerialDisposable();

        /// <summary>
        /// A null group is an empty slot and hides the node.
        /// </summary>
        public void Bind(BattleStatusDetailGroupParam group)
        {
            _binding.AddTo(this);
            ClearRows();
            gameObject.SetActive(group != null);
            if (group == null)
            {
                _binding.Disposable = Disposable.Empty;
                return;
            }

            var disposables = new CompositeDisposable();
            // A load error is only logged, and the icon keeps whatever sprite it had.
            BattleResourceImageUnitLoader.LoadCharacterIcon(group.ResourceID)
                .Subscribe(sprite => _unitIcon.sprite = sprite, ex => Debug.LogException(ex))
                .AddTo(disposables);
            group.OnUpdateStatusListAsObservable.Subscribe(ShowStatuses).AddTo(disposables);
            _binding.Disposable = disposables;
        }

        private void ShowStatuses(IEnumerable<BattleStatusChangeInfo.IBattleStatusDetailParam> statuses)
        {
            // Each new status list replaces every row, so the rows always match the latest list;
            // an empty list leaves no rows.
            ClearRows();
            foreach (var status in statuses)
            {
                var row = Instantiate(_statusInfoPrefab, _statusInfoParent, false);
                row.Bind(status);
                _rows.Add(row);
            }
        }

        private void ClearRows()
        {
            foreach (var row in _rows)
            {
                Destroy(row.gameObject);
            }
            _rows.Clear();
        }
    }
}
