/*
 * Connects a button to the bound view model's material-exchange handler. Bind stores the model,
 * and the subscription made in Start runs Initialize for each non-null value, whether Bind came
 * before or after Start.
 */
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Shop;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts
{
    public class EtherButtonView : MonoBehaviour
    {
        [SerializeField]
        [Header("進化素材交換ボタン")]
        private Button _etherButton;

        private ReactiveProperty<IEtherButtonViewModel> _viewModel =
            new ReactiveProperty<IEtherButtonViewModel>();

        /// <summary>
        /// コンテンツボタン用のViewModel設定
        /// </summary>
        /// <param name="etherButtonViewModel">Ether交換ボタンのViewModel</param>
        public void Bind(IEtherButtonViewModel etherButtonViewModel)
        {
            _viewModel.Value = etherButtonViewModel;
        }

        void Initialize(IEtherButtonViewModel etherButtonViewModel)
        {
            // Each Initialize adds another click subscription that lasts until the component is
            // destroyed. If two models are bound in turn, one click calls both handlers.
            _etherButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    etherButtonViewModel.OnClickMaterialChangeButton();
                })
                .AddTo(this);
        }

        void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
