using UI.Scripts.Interfaces.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Battle
{
    /// <summary>
    /// The battle's pause button; a tap opens the pause menu through the view model.
    /// </summary>
    public class BattlePauseButtonView : MonoBehaviour
    {
        [SerializeField] private Button _pauseButton;

        public void Bind(IBattlePauseButtonViewModel viewModel)
        {
            _pauseButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickPauseButton()).AddTo(this);
        }
    }
}
