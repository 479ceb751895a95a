/*
 * Forwards clicks on the arena coin purchase button to a view model once one is bound. Bind stores
 * the model, and Start subscribes to it so that Initialize wires the click handler when a non-null
 * model arrives.
 */
using UI.Scripts.Interfaces.Shop;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class ArenaCoinButtonView : MonoBehaviour
    {
        /// <summary>
        /// アリーナ戦貨購入ボタン
        /// </summary>
        [SerializeField, Header("アリーナ戦貨ボタン")]
        private Button _arenaCoinButton;

        /// <summary>
        /// アリーナ戦貨ボタンのViewModel
        /// </summary>
        private ReactiveProperty<IArenaCoinButtonViewModel> _viewModel
            = new ReactiveProperty<IArenaCoinButtonViewModel>();

        /// <summary>
        /// ViewModelをセットする
        /// </summary>
        public void Bind(IArenaCoinButtonViewModel arenaCoinButtonViewModel)
        {
            // Assigning the model wakes the filtered subscription in Start. A model set before
            // Start is replayed to that subscription.
            _viewModel.Value = arenaCoinButtonViewModel;
        }

        /// <summary>
        /// 初期化を行う
        /// </summary>
        private void Initialize(IArenaCoinButtonViewModel arenaCoinButtonViewModel)
        {
            // アリーナ戦貨購入ボタンが押された場合
            _arenaCoinButton.OnClickAsObservable().Subscribe(_ =>
            {
                // The view does nothing itself on a click. All purchase handling is left to the
                // view model.
                arenaCoinButtonViewModel.OnClickArenaCoinButton();
            }).AddTo(this);
        }

        /// <summary>
        /// 開始時の処理
        /// </summary>
        private void Start()
        {
            // The filter skips the initial null. Each distinct model bound adds its own click
            // subscription, tied to this object's lifetime.
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
