/*
 * Displays a large equipment list entry: the thumbnail, name, main and sub effect texts, random
 * effect and acquisition count. Bind stores the model in a reactive property, and Start's
 * subscription runs Initialize for each non-null model. Because of this, Bind may be called before
 * or after Start. The random effect row appears only when IsFixedOfRandomEffect is true.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts
{
    public class EquipmentListLargeView : MonoBehaviour
    {
        [SerializeField]
        [Header("装備サムネイル")]
        private NodeFactory _equipmentThumbnailNode;
        [SerializeField]
        [Header("装備品名")]
        private Text _equipmentName;

        [SerializeField]
        [Header("メイン効果名テキスト")]
        private Text _mainEffectText;

        [SerializeField]
        [Header("メイン効果上昇値テキスト")]
        private Text _mainEffectUpwardText;

        [SerializeField]
        [Header("サブ効果名テキスト")]
        private Text _subEffectText;

        [SerializeField]
        [Header("サブ効果上昇値テキスト")]
        private Text _subEffectUpwardText;

        [SerializeField]
        [Header("ランダム効果名テキスト")]
        private Text _randomEffectText;

        [SerializeField]
        [Header("ランダム効果上昇値テキスト")]
        private Text _randomEffectUpwardText;

        [SerializeField]
        [Header("装備品取得数テキスト")]
        private Text _equipmentGetNumberText;

        /// <summary>
        /// A ReactiveProperty pushes its current value to new subscribers, so a model bound before
        /// Start is still applied once Start subscribes.
        /// </summary>
        private ReactiveProperty<IEquipmentListLargeViewModel> _viewModel = new ReactiveProperty<IEquipmentListLargeViewModel>();

        public void Bind(IEquipmentListLargeViewModel equipmentListLargeViewModel)
        {
            _viewModel.Value = equipmentListLargeViewModel;
        }

        void Initialize(IEquipmentListLargeViewModel equipmentListLargeViewModel)
        {
            // The thumbnail is bound with both flags set to false.
            _equipmentThumbnailNode.Instance.GetComponent<CommonEquipmentThumbnail>()
                .Bind(equipmentListLargeViewModel.CommonThumbnailEquipmentViewModel, false, false);
            _equipmentName.text = equipmentListLargeViewModel.EquipNameText;

             SetEquipmentParameters(equipmentListLargeViewModel.EquipParameters);
             SetEquipmentRandomEffectParameters(equipmentListLargeViewModel);


            _equipmentGetNumberText.text = equipmentListLargeViewModel.EquipGetNumberText;
        }

        private void SetEquipmentParameters(IEquipmentParametersViewModel equipParameters)
        {
            _mainEffectText.text = equipParameters.MainEffect;
            // The main effect's value text comes from MainEffectCurrentValue, while the sub
            // effect's comes from SubEffectValue.
            _mainEffectUpwardText.text = equipParameters.MainEffectCurrentValue;
            _subEffectText.text = equipParameters.SubEffect;
            _subEffectUpwardText.text = equipParameters.SubEffectValue;
        }

        private void SetEquipmentRandomEffectParameters(IEquipmentListLargeViewModel equipmentListLargeViewModel)
        {
            // Visibility is set before the early return, so a model without a fixed random effect
            // hides both texts. While hidden, they keep the previous model's strings.
            _randomEffectText.gameObject.SetActive(equipmentListLargeViewModel.IsFixedOfRandomEffect);
            _randomEffectUpwardText.gameObject.SetActive(equipmentListLargeViewModel.IsFixedOfRandomEffect);

            if (!equipmentListLargeViewModel.IsFixedOfRandomEffect)
            {
                return;
            }

            _randomEffectText.text = equipmentListLargeViewModel.EquipParameters.RandomEffect;
            _randomEffectUpwardText.text = equipmentListLargeViewModel.EquipParameters.RandomEffectValue;
        }

        /// <summary>
        /// Start runs once, and the subscription is tied to this component, so Initialize runs for
        /// each later non-null Bind until the component is destroyed.
        /// </summary>
        void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
