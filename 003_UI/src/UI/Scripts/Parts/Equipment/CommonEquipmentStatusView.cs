/*
 * Shows an equipment item's status row: the thumbnail, the equipping character, the effect texts,
 * the selection state and a removal marker, and it routes taps to the view model. Bind first calls
 * Unbind, which disposes the previous container and unbinds the thumbnail. Bind then creates a
 * fresh container that every reactive subscription and nested image load is added to. Name and
 * effect texts are copied once, while the character, icons, selection number and flags follow the
 * model's streams. OnDestroy calls Unbind, so the subscriptions end with the component.
 */
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Equipment.New;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;

namespace UI.Scripts.Parts.Equipment
{
    public class CommonEquipmentStatusView : MonoBehaviour
    {
        [SerializeField]
        private NodeFactory _commonEquipThumbnailPartsNode;

        /// <summary>装備しているキャラクター画像</summary>
        [SerializeField]
        private Image _equipedCharacterImage;

        /// <summary>装備中のアイコン画像</summary>
        [SerializeField]
        private Image _equipedIconImage;

        /// <summary>装備品名</summary>
        [SerializeField]
        private Text _equipmentNameText;
        [SerializeField]
        private GameObject _equipmentNameNode;

        /// <summary>メイン効果名テキスト</summary>
        [SerializeField]
        private Text _mainEffectNameText;

        /// <summary>メイン効果上昇値テキスト</summary>
        [SerializeField]
        private Text _mainEffectValueText;

        /// <summary>サブ効果名テキス</summary>
        [SerializeField]
        private Text _subEffectNameText;

        /// <summary>サブ効果上昇値テキスト</summary>
        [SerializeField]
        private Text _subEffectValueText;

        [SerializeField]
        private Text _randomEffectNameText;

        [SerializeField]
        private Text _randomEffectValueText;

        /// <summary>選択アイコン</summary>
        [SerializeField]
        private Image _isSelectNode;

        [SerializeField]
        private Image _selectedFrameImage;

        [SerializeField]
        private Text _selectedNumberText;

        [SerializeField]
        private InputActionEventTrigger _eventTrigger;

        [SerializeField]
        private Image _removedIconImage;

        /// <summary>
        /// Null before the first Bind and after Unbind; the null-conditional in Unbind covers both
        /// cases.
        /// </summary>
        private CompositeDisposable _disposables;

        public void Unbind()
        {
            _disposables?.Dispose();
            // Clearing the field lets Unbind run again, for example from OnDestroy after an
            // earlier Unbind, without disposing twice.
            _disposables = null;
            // The thumbnail is unbound even when this view has never been bound.
            _commonEquipThumbnailPartsNode.Instance.GetComponent<CommonEquipmentThumbnail>().Unbind();
        }

        /// <summary>
        /// バインド
        /// </summary>
        public void Bind(ICommonEquipmentStatusViewModel viewModel)
        {
            Unbind();
            _disposables = new CompositeDisposable();
            _commonEquipThumbnailPartsNode.Instance.GetComponent<CommonEquipmentThumbnail>()
                                          .Bind(viewModel.ThumbnailViewModel, false, false);

            viewModel.EquipCharaResourceId
                     .Subscribe(resourceId =>
                     {
                         // A null or empty id leaves whatever character image was loaded before.
                         if (string.IsNullOrEmpty(resourceId))
                         {
                             return;
                         }

                         // Each new id starts another load, which is kept in the same container
                         // until the next Unbind.
                         BattleResourceImageUnitLoader.LoadCharacterIcon(resourceId)
                                                      .SubscribeToImage(_equipedCharacterImage)
                                                      .AddTo(_disposables);
                     }).AddTo(_disposables);

            viewModel.ShowEquipIcon
                     .Subscribe(isShow =>
                     {
                         // Visibility is set before loading so that hiding takes effect at once.
                         // The sprite is loaded again on every true value.
                         _equipedIconImage.gameObject.SetActive(isShow);
                         
                         if (isShow)
                         {
                             CommonIconLoader.LoadEquippedIcon()
                                             .SubscribeToImage(_equipedIconImage)
                                             .AddTo(_disposables);
                         }
                     }).AddTo(_disposables);
            
            // IsShowName controls both the name node and the text itself.
            _equipmentNameNode.SetActive(viewModel.IsShowName);
            _equipmentNameText.gameObject.SetActive(viewModel.IsShowName);
            _equipmentNameText.text = viewModel.Name;

            _mainEffectNameText.text = viewModel.MainEffectName;
            _mainEffectValueText.text = viewModel.MainEffectUpwardValue;

            _subEffectNameText.text = viewModel.SubEffectName;
            _subEffectValueText.text = viewModel.SubEffectUpwardValue;

            _randomEffectNameText.text = viewModel.RandomEffectName;
            _randomEffectValueText.text = viewModel.RandomEffectUpwardValue;

            // The number is shown as plain digits, so 2 displays "2".
            viewModel.SelectNumber
                     .Subscribe(num => _selectedNumberText.text = num.ToString())
                     .AddTo(_disposables);
            
            viewModel.IsSelect
                     .Subscribe(isSelect =>
                     {
                         _isSelectNode.gameObject.SetActive(isSelect);
                         _selectedFrameImage.gameObject.SetActive(isSelect);
                     }).AddTo(_disposables);
            
            viewModel.ShowRemove
                     .Subscribe(isShow =>
                     {
                         _removedIconImage.gameObject.SetActive(isShow);

                         if (isShow)
                         {
                             CommonIconLoader.LoadRemoveIconImage()
                                             .SubscribeToImage(_removedIconImage)
                                             .AddTo(_disposables);
                         }
                     }).AddTo(_disposables);

            _eventTrigger
                .OnInputActionAsObservable()
                .Subscribe(action =>
                {
                    // Every input action other than a long press, including clicks, is sent to
                    // OnClick.
                    if (action == InputActionType.LongPress)
                    {
                        viewModel.OnLongPress();
                    }
                    else
                    {
                        viewModel.OnClick();
                    }
                })
                .AddTo(_disposables);
        }

        private void OnDestroy()
        {
            Unbind();
        }
    }
}
