/*
 * Drives the limit-break detail panel from a view model. Bind subscribes each reactive property to
 * a label, image or sub-view, and routes five button clicks back to the matching Click methods on
 * the view model. Every subscription is tied to this component with AddTo, so it lives until the
 * GameObject is destroyed. When the base character changes, SetCharacterInformation refreshes the
 * portrait, icons, name and current values, while the post-break values arrive through their own
 * properties. Each new material list first passes through ClearRequiredMaterialView and then fills
 * per-slot thumbnails and amount texts, which rely on the serialized lists being aligned by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Utils;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Character.BreakLimit;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Page.Character
{
    public class CharacterBreakLimitDetailView : MonoBehaviour
    {
        /// <summary>
        /// Shared by the current and post-break level labels, so a level of 50 renders as "Lv50" in
        /// either.
        /// </summary>
        private const string LEVEL_TEXT_FORMAT = "Lv{0}";

        [SerializeField, Tooltip("キャラクター立ち絵")]
        private Image _characterImage;
        [SerializeField, Tooltip("キャラクター名")]
        private Text _characterNameText;

        [SerializeField, Tooltip("ロックアイコン")]
        private Image _characterLockIconImage;

        [SerializeField, Tooltip("キャラタイプアイコン")]
        private Image _characterTypeIconImage;

        [SerializeField, Tooltip("キャラグレード（小）")]
        private Image _characterGradeSmallImage;
        
        [SerializeField, Tooltip("現在の限界突破回数テキスト")]
        private Text _currentBreakLimitCountText;

        [SerializeField, Tooltip("限界突破後の限界突破回数テキスト")]
        private Text _afterBreakLimitCountText;

        [SerializeField, Tooltip("現在のキャラクターレベルテキスト")]
        private Text _currentCharacterLevelText;

        [SerializeField, Tooltip("限界突破後の最大レベルテキスト")]
        private Text _afterBreakLimitMaxLevelText;

        [SerializeField, Tooltip("必要ゴールド数テキスト")]
        private Text _requiredGoldAmountText;

        [SerializeField, Tooltip("必要ゴールドIcon")]
        private Image _needGoldNumberIcon;

        [SerializeField, Tooltip("決定ボタン")]
        private Button _determinationButton;

        [SerializeField, Tooltip("Resetボタン 素材あり")]
        private Button _resetDetailViewButton;
        
        [SerializeField, Tooltip("Base Select ボタン 素材なし")]
        private Button _baseSelectionButton;

        [SerializeField, Tooltip("スライドリストL")]
        private NodeFactory _slideListLNode;

        [SerializeField, Tooltip("必要アイテムサムネイルリスト")]
        private List<NodeFactory> _commonItemThumbnailNodeList;

        [SerializeField, Tooltip("必要アイテム保持数（十分）テキストリスト")]
        private List<Text> _enoughEvolutionItemAmountTextList;

        [SerializeField, Tooltip("必要アイテム保持数（不十分）テキストリスト")]
        private List<Text> _lackEvolutionItemAmountTextList;

        [SerializeField, Tooltip("アイテム必要数テキストリスト")]
        private List<Text> _needEvolutionItemAmountTextList;

        [SerializeField, Tooltip("区切りスラッシュテキストリスト")]
        private List<Text> _slashTextList;

        [SerializeField, Tooltip("キャラ素材なしテキスト")]
        private Text _nothingText;

        [SerializeField, Tooltip("素材キャラクターサムネイル")]
        private NodeFactory _characterThumbnailNode;

        [SerializeField, Tooltip("限界突破キャンセルボタン")]
        private Button _cancelButton;
        [SerializeField, Tooltip("限界突破ボタン")]
        private Button _breakLimitButton;

        /// <summary>
        /// Each call adds a fresh set of subscriptions, and earlier ones stay alive until this
        /// component is destroyed.
        /// </summary>
        public void Bind(IBreakLimitCharacterDetailViewModel viewModel)
        {
            viewModel.BaseCharaPropertyViewModel
                .Subscribe(SetCharacterInformation)
                .AddTo(this);

            viewModel.BreakLimitAfterMaxLevel
                .Subscribe(level =>
                {
                    _afterBreakLimitMaxLevelText.text = string.Format(LEVEL_TEXT_FORMAT, level);
                })
                .AddTo(this);
            
            // This count fills the post-break label, while the current count comes from the base
            // character's CurrentBreakLimit in SetCharacterInformation.
            viewModel.BreakLimitCount
                .SubscribeToText(_afterBreakLimitCountText)
                .AddTo(this);
            
            viewModel.RequiredGoldAmount
                .SubscribeToText(_requiredGoldAmountText)
                .AddTo(this);
            
            // A null list means there are no material characters to offer, so the slide list is
            // hidden and the "nothing" text shown instead. A non-null list, even an empty one, is
            // passed to the SlideListLView.
            viewModel.RequireCharacterList
                .Subscribe(
                    (ISlideListLViewModel list) =>
                    {
                        _slideListLNode.gameObject.SetActive(list != null);
                        _nothingText.gameObject.SetActive(list == null);
                        if (list != null)
                            _slideListLNode.Instance.GetComponent<SlideListLView>().UpdateSlideList(list);
                    }
                ).AddTo(this);

            viewModel.RequiredMaterialList
                .Subscribe(SetRequiredMaterialThumbnails)
                .AddTo(this);
            
            // リストから選択しているキャラクターを反映
            viewModel.SelectMaterialViewModel
                .Subscribe(vm =>
                {
                    // キャラクターサムネイルを更新
                    _characterThumbnailNode.Instance.GetComponent<CommonUnitThumbnail>().Bind(vm, false, true, false);
                }).AddTo(this);

            // Only the decision button's interactable state follows CanBreakLimit; the other
            // buttons here are not gated by it.
            viewModel.CanBreakLimit
                .Subscribe(isOn => _determinationButton.interactable = isOn)
                .AddTo(this);

            _baseSelectionButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    viewModel.ClickReselectBase();
                })
                .AddTo(this);
            
            _resetDetailViewButton.OnClickAsObservable(30)
                .Subscribe(value =>
                {
                    viewModel.ClickResetButton();
                })
                .AddTo(this);

            _cancelButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    viewModel.ClickCancelButton();
                })
                .AddTo(this);

            _determinationButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    viewModel.ClickDetermination();
                })
                .AddTo(this);

            _breakLimitButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    viewModel.ClickBreakLimit();
                })
                .AddTo(this);
        }
        
        /// <summary>
        /// Runs on every emission of BaseCharaPropertyViewModel. Each run starts three new image
        /// loads whose subscriptions are added to this component, while the name, counts and lock
        /// visibility are overwritten at once.
        /// </summary>
        private void SetCharacterInformation(IBreakLimitCharacterPropertyViewModel viewModel)
        {
            // キャラクター立ち絵
            CharacterImageLoader.Load(viewModel.ResourceID)
                .SubscribeToImage(_characterImage)
                .AddTo(this);

            // キャラタイプアイコン更新
            CommonIconLoader.LoadUnitTypeIconImage(viewModel.CharacterType)
                .SubscribeToImage(_characterTypeIconImage)
                .AddTo(this);
            
            // キャラグレード（小）
            CommonGradeImageLoader.LoadGradeIconWithoutBG(viewModel.Grade)
                .SubscribeToImage(_characterGradeSmallImage)
                .AddTo(this);

            // キャラクター名更新
            _characterNameText.text = viewModel.CharacterName;

            // ロックアイコン
            _characterLockIconImage.gameObject.SetActive(viewModel.IsLock);
            
            // 現在の限界突破回数更新
            _currentBreakLimitCountText.text = viewModel.CurrentBreakLimit.ToString();

            // レベルテキスト更新
            _currentCharacterLevelText.text = string.Format(LEVEL_TEXT_FORMAT, viewModel.CurrentMaxLevel);
        }

        private void SetRequiredMaterialThumbnails(List<IBreakLimitRequiredMaterialViewModel> requiredMaterialList)
        {
            // Clearing first means a null or empty list leaves every slot blank instead of keeping
            // the previous materials.
            ClearRequiredMaterialView();
            
            if (requiredMaterialList == null || !requiredMaterialList.Any()) return;
            
            // Only the first N inputs are considered, N being the smaller of the list size and the
            // slot count, and the zero-amount filter runs after that cut. For example, with three
            // slots and amounts 5, 0, 2, 7, Take keeps 5, 0, 2 and Where drops the 0. OrderBy then
            // gives 2 and 5, so slot 0 shows 2, slot 1 shows 5, slot 2 stays cleared and the 7 is
            // never shown.
            var itemSlotCount = Mathf.Min(requiredMaterialList.Count, _commonItemThumbnailNodeList.Count);
            // The Foreach index is the position in the filtered, sorted sequence, so it stays
            // below itemSlotCount. The amount and slash text lists must therefore have at least as
            // many entries as the thumbnail list. OrderBy is stable, so equal amounts keep their
            // input order.
            requiredMaterialList
                .Take(itemSlotCount)
                .Where(item => item.RequiedMaterialAmount > 0)
                .OrderBy(item => item.RequiedMaterialAmount)
                .Foreach(
                    (viewModel, index) =>
                    {
                        // サムネイル更新
                        _commonItemThumbnailNodeList[index].Instance
                            .GetComponent<CommonItemThumbnail>()
                            .Bind(viewModel.MaterialThumbnailParam);

                        // ベースキャラ必要進化素材数更新
                        var requireAmount = viewModel.RequiedMaterialAmount;
                        _needEvolutionItemAmountTextList[index].text = requireAmount.ToString();
                        _needEvolutionItemAmountTextList[index].gameObject.SetActive(true);

                        // ベースキャラ進化素材所持数更新
                        var hasAmount = viewModel.HasMaterialAmount;
                        SetHasMaterialText(hasAmount, requireAmount, index);
                        _slashTextList[index].gameObject.SetActive(true);
                    });
        }

        /// <summary>
        /// Shows the owned amount in exactly one of the paired labels, using the lack label when
        /// owned is below required and the enough label otherwise. Owning 3 of 3 counts as enough,
        /// while 2 of 3 shows as lacking.
        /// </summary>
        private void SetHasMaterialText(int hasAmount, int requiredAmount, int index)
        {
            if (hasAmount < requiredAmount)
            {
                _enoughEvolutionItemAmountTextList[index].gameObject.SetActive(false);
                _lackEvolutionItemAmountTextList[index].gameObject.SetActive(true);
                _lackEvolutionItemAmountTextList[index].text = hasAmount.ToString();
            }
            else
            {
                _lackEvolutionItemAmountTextList[index].gameObject.SetActive(false);
                _enoughEvolutionItemAmountTextList[index].gameObject.SetActive(true);
                _enoughEvolutionItemAmountTextList[index].text = hasAmount.ToString();
            }
        }

        /// <summary>
        /// Resets every slot, not only the ones used last time. Texts are emptied and slashes
        /// hidden, but the need, enough and lack labels keep their current visibility, so a slot
        /// that is not refilled shows them empty.
        /// </summary>
        private void ClearRequiredMaterialView()
        {
            _commonItemThumbnailNodeList.ForEach(thmbnail => thmbnail.Destroy());
            _enoughEvolutionItemAmountTextList.ForEach(Text => Text.text = string.Empty);
            _lackEvolutionItemAmountTextList.ForEach(Text => Text.text = string.Empty);
            _needEvolutionItemAmountTextList.ForEach(Text => Text.text = string.Empty);
            _slashTextList.ForEach(Text => Text.gameObject.SetActive(false));
        }

        /// <summary>
        /// These sprites are the same for every character, so they load once here; whether the lock
        /// icon is visible is decided per character in SetCharacterInformation.
        /// </summary>
        private void Start()
        {
            CommonIconLoader.LoadLockIcon()
                .SubscribeToImage(_characterLockIconImage)
                .AddTo(this);

            CommonIconLoader.LoadGoldIcon()
                .SubscribeToImage(_needGoldNumberIcon)
                .AddTo(this);
        }
    }
}
