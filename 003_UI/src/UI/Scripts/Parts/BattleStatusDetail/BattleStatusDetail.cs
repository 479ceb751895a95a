/*
 * Opens a status window for one slot of the array given to Bind, then feeds that slot's group
 * stream into the group node until Close. Bind must come before Open, since the array starts
 * empty. An index outside the array leaves the window as it was.
 */
using System.Collections;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts.BattleStatusDetail
{
    /// <summary>
    /// The window with the statuses of one party slot's unit; it follows the slot while open.
    /// </summary>
    public class BattleStatusDetail : MonoBehaviour
    {
        [SerializeField] private BattleStatusDetailGroupNode.BattleStatusDetailGroupNode _groupNode;

        private BattleStatusDetailParam[] _slots = new BattleStatusDetailParam[0];
        private readonly SerialDisposable _binding = new SerialDisposable();

        public void Bind(BattleStatusDetailParam[] slots)
        {
            _slots = slots;
        }

        public IEnumerator Open(int index)
        {
            _binding.AddTo(this);
            if (index < 0 || index >= _slots.Length)
            {
                yield break;
            }
            gameObject.SetActive(true);
            // Replacing the SerialDisposable ends the subscription of any slot opened before, so
            // only one slot feeds the node at a time.
            _binding.Disposable = _slots[index].OnUpdateGroupAsObservable.Subscribe(_groupNode.Bind);
            yield return null;
        }

        public IEnumerator Close()
        {
            _binding.Disposable = Disposable.Empty;
            gameObject.SetActive(false);
            yield return null;
        }
    }
}
