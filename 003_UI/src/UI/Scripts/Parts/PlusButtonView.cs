/*
 * Bind links a button to its view model: each click calls OnClickPlusButton, and each
 * IsOnPlusButton value sets whether the button is interactable. AddTo ends both subscriptions when
 * this object is destroyed.
 */
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class PlusButtonView : MonoBehaviour
    {
        [SerializeField] private Button _plusButton;

        public void Bind(IPlusButtonViewModel plusButtonViewModel)
        {
            _plusButton.OnClickAsObservable().Subscribe(_ => { plusButtonViewModel.OnClickPlusButton(); })
                .AddTo(this);
            plusButtonViewModel.IsOnPlusButton.Subscribe(isOn => { _plusButton.interactable = isOn; })
                .AddTo(this);
        }
    }
}
