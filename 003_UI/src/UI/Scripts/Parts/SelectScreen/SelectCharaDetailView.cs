/*
 * Binds a character detail panel to a view model's streams. Text fields show the name, crown name,
 * formatted level and count. Images get a mana icon, unit type icon, grade icon and standing
 * picture, each produced by passing the emitted value to a loader method. Clicks on the
 * information button go back to the view model. Every subscription is tied to this component with
 * AddTo, so it ends when the GameObject is destroyed. Calling Bind again adds a second set of
 * subscriptions rather than replacing the first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.UIEnum;
using Program.Scripts.Domains.Character;

namespace UI.Scripts.Parts.SelectScreen
{
    public class SelectCharaDetailView : MonoBehaviour
    {
        /// <summary>
        /// A level of 12 is shown as "Lv12".
        /// </summary>
        const string LEVEL_FORMAT = "Lv{0}";
        /// <summary>
        /// A count of 3 is shown as "×3".
        /// </summary>
        const string ACQUISITION_NUMBER_FORMAT = "×{0}";

        [SerializeField]
        Text _charaNameText;
        [SerializeField]
        Text _crownNameText;
        [SerializeField]
        Text _characterLevelText;

        [SerializeField]
        Image _manaIcon_Up;
        [SerializeField]
        Image _unitTypeIcon_Up;
        [SerializeField]
        Image _commonGradeImageB_Up;
        [SerializeField]
        Image _characterStandingPictureImage_Up;

        [SerializeField]
        Text _charaAcquisitionNumberText;

        [SerializeField]
        Button _informationButton;

        public void Bind(ISelectCharaDetailViewModel viewmodel)
        {
            viewmodel.Name
                .SubscribeToText(_charaNameText)
                .AddTo(this);

            viewmodel.CrownName
                .SubscribeToText(_crownNameText)
                .AddTo(this);

            viewmodel.Level
                 .SubscribeToText(_characterLevelText, level => String.Format(LEVEL_FORMAT, level))
                 .AddTo(this);

            viewmodel.AcquisitionNumber
                 .SubscribeToText(_charaAcquisitionNumberText, num => String.Format(ACQUISITION_NUMBER_FORMAT, num))
                 .AddTo(this);

            // Each loader turns the emitted value into the sprite for its image: the mana type,
            // unit type, grade number, or, for the standing picture, the resource ID string.
            viewmodel.Mana
                .SubscribeToImage(_manaIcon_Up, CommonIconLoader.LoadManaIconImage)
                .AddTo(this);

            viewmodel.UnitType
                .SubscribeToImage(_unitTypeIcon_Up, CommonIconLoader.LoadUnitTypeIconImage)
                .AddTo(this);

            viewmodel.Grade
                .SubscribeToImage(_commonGradeImageB_Up, CommonGradeImageLoader.LoadGradeIconWithoutBG)
                .AddTo(this);

            viewmodel.ResourceID
                .SubscribeToImage(_characterStandingPictureImage_Up, CharacterImageLoader.Load)
                .AddTo(this);

            // Each click is forwarded without checks. The view model decides whether a character
            // is selected and whether anything happens.
            _informationButton
                .OnClickAsObservable()
                .Subscribe(_ => viewmodel.OnClickInformation())
                .AddTo(this);
        }
    }
}
