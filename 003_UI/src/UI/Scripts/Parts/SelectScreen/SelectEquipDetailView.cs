/*
 * Binds an equipment detail panel to a view model's streams. The equipment image, grade icon and
 * type icon are set through loader methods. The name, level and count are written as text. The
 * main, sub and random effects each go to their own MultiTextView. The information button forwards
 * clicks to the view model. AddTo ties every subscription to this component's lifetime. Calling
 * Bind again layers a second set of subscriptions on top of the first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.SelectScreen;

namespace UI.Scripts.Parts.SelectScreen
{
    public class SelectEquipDetailView : MonoBehaviour
    {
        /// <summary>
        /// A level of 5 becomes "Lv5".
        /// </summary>
        const string LEVEL_FORMAT = "Lv{0}";
        /// <summary>
        /// A count of 2 becomes "×2".
        /// </summary>
        const string ACQUISITION_NUMBER_FORMAT = "×{0}";

        [SerializeField]
        Image _pageInnerEquipImage_Up;
        [SerializeField]
        Image _equipTypeIcon_Up;
        [SerializeField]
        Text _equipNameText;
        [SerializeField]
        Text _equipLevelText;
        [SerializeField]
        Image _commonGradeImageB_Up;
        [SerializeField]
        Button _informationButton;
        [SerializeField]
        Text _equipAcquisitionNumberText;

        /// <summary>
        /// These three views receive a new view model each time the equipment changes. Each holds
        /// one effect paired with its value.
        /// </summary>
        [SerializeField]
        MultiTextView _mainEffect;
        [SerializeField]
        MultiTextView _subEffect;
        [SerializeField]
        MultiTextView _randomEffect;

        public void Bind(ISelectEquipDetailViewModel viewmodel)
        {
            viewmodel.ResourceID
                .SubscribeToImage(_pageInnerEquipImage_Up, PageInnerEquipmentImageLoader.Load)
                .AddTo(this);

            viewmodel.Grade
                .SubscribeToImage(_commonGradeImageB_Up, CommonGradeImageLoader.LoadGradeIconWithoutBG)
                .AddTo(this);

            viewmodel.Type
                .SubscribeToImage(_equipTypeIcon_Up, CommonIconLoader.LoadEquipmentTypeIconImage)
                .AddTo(this);

            viewmodel.Name
                .SubscribeToText(_equipNameText)
                .AddTo(this);

            viewmodel.Level
                .SubscribeToText(_equipLevelText, level => String.Format(LEVEL_FORMAT, level))
                .AddTo(this);

            viewmodel.AcquisitionNumber
                .SubscribeToText(_equipAcquisitionNumberText, num => String.Format(ACQUISITION_NUMBER_FORMAT, num))
                .AddTo(this);

            // SubscribeToMultiTextView gives each emitted effect view model to the matching
            // MultiTextView.
            viewmodel.MainEffect
                .SubscribeToMultiTextView(_mainEffect)
                .AddTo(this);

            viewmodel.SubEffect
                .SubscribeToMultiTextView(_subEffect)
                .AddTo(this);

            viewmodel.RandomEffect
                .SubscribeToMultiTextView(_randomEffect)
                .AddTo(this);

            // Clicks are passed on unconditionally. The view model ignores them while no equipment
            // is selected.
            _informationButton
                .OnClickAsObservable()
                .Subscribe(_ => viewmodel.OnClickInformation())
                .AddTo(this);
        }
    }
}
