using UI.Scripts.Interfaces.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Battle
{
    /// <summary>
    /// The PvE battle header: how many drops of each rarity and how much gold were got so far.
    /// A header without one of the counters leaves it out.
    /// </summary>
    public class BattleHeaderUiBasePveView : MonoBehaviour
    {
        [SerializeField] private Text _dropAText;
        [SerializeField] private Text _dropBText;
        [SerializeField] private Text _dropCText;
        [SerializeField] private Text _dropDText;
        [SerializeField] private Text _goldText;

        public void Bind(IBattleHeaderUiBasePveViewModel viewModel)
        {
            BindCount(viewModel.AcquiredDropA.StartWith(0), _dropAText);
            BindCount(viewModel.AcquiredDropB.StartWith(0), _dropBText);
            BindCount(viewModel.AcquiredDropC.StartWith(0), _dropCText);
            BindCount(viewModel.AcquiredDropD.StartWith(0), _dropDText);
            BindCount(viewModel.AcquiredGold.StartWith(0), _goldText);
        }

        private void BindCount(IObservable<int> count, Text text)
        {
            if (text == null)
            {
                return;
            }
            count.Subscribe(value => text.text = value.ToString()).AddTo(this);
        }
    }
}
