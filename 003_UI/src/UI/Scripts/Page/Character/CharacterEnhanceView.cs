/*
 * Drives the character enhance page, which moves through three steps: a list to pick a base
 * character, a panel to pick materials, and a confirm panel. Start loads the page music, binds the
 * gold header and loads the gold icon. Bind connects list, count and sort controls, then calls
 * SubscribeMaterialSelect and SubscribeConfirm to wire the two popup panels. Buttons report to the
 * view model, and the view model's observables push data into texts and images and choose which
 * _popupAnimation state plays. The view model therefore controls moving between steps, while this
 * class only plays states and shows values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character.Enhance;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Character.Enhance;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;
using Program.Scripts.Utils;

namespace UI.Scripts.Page.Character
{
    public class CharacterEnhanceView : MonoBehaviour
    {
        const string BASE_SELECT_ANIMATION_STATENAME = "UnitEnhance_BaseSelect";
        const string BASE_UNSELECT_ANIMATION_STATENAME = "UnitEnhance_BaseUnSelect";
        const string MATERIAL_SELECT_CANCEL_ANIMATION_STATENAME = "UnitEnhance_MaterialCancel";
        const string MATERIAL_SELECT_ANIMATION_STATENAME = "UnitEnhance_MaterialSelect";
        const string MATERIAL_CONFIRM_ANIMATION_STATENAME = "UnitEnhance_Confirm";
        const string MATERIAL_CONFIRM_CANCEL_ANIMATION_STATENAME = "UnitEnhance_ConfirmCancel";
        /// <summary>
        /// Filled with the integer percent, so a rate of 0.456 becomes 45.6, is cut to 45 and shows
        /// as "45%".
        /// </summary>
        const string EXPERIENCE_RATE_FORMAT_STRING = "{0}%";
        /// <summary>
        /// Shows the level with a prefix; level 12 shows as "Lv12".
        /// </summary>
        const string LEVEL_FORMAT_STRING = "Lv{0}";

        [SerializeField] Animator _popupAnimation;
        [SerializeField] NodeFactory _havePointHeaderAParts = null;
        [SerializeField] NodeFactory _slideListDNode = null;

        [SerializeField]
        [Tooltip("キャラ所持枠拡大ボタン")]
        NodeFactory _plusButtonUnitNode = null;

        [SerializeField] Button SortButton;
        [SerializeField] Text SortTypeText;
        [SerializeField] Toggle SortToggle;
        [SerializeField] Text ListTitleText;
        [SerializeField] Text HaveUnitNumberText_Current;
        [SerializeField] Text HaveUnitNumberText_Max;

        [SerializeField]
        NodeFactory _categoryPlate = null;

        [SerializeField]
        NodeFactory _plusButtonViewNode = null;

        [SerializeField]
        NodeFactory _chatButtonPartsNode = null;

        #region CharacterEnhanceMaterialSelect
        [SerializeField] Image PageInnerCharaImage;
        [SerializeField] Image CommonGradeSmallImage;
        [SerializeField] Text UnitNameText;
        [SerializeField] Image UnitTypeIcon;
        [SerializeField] Text CurrentLevelNumberText;
        [SerializeField] Text AfterLevelNumberText;
        [SerializeField] GameObject LevelMaxIcon;
        [SerializeField] GameObject LockIcon;
        [SerializeField] Image ExpGauge;
        [SerializeField] Image NeedGoldNumberIcon;
        [SerializeField] Image NeedGoldConfirmNumberIcon;//確認画面用確定ボタン横
        [SerializeField] Text ExpRateText;
        [SerializeField] Text NeedExpNumberText;
        [SerializeField] Text NeedExpFixedText;
        [SerializeField] Text AcquisitionExpNumberText;
        [SerializeField] Text NeedGoldNumberText;
        [SerializeField] Text NeedGoldConfirmNumberText;//確認画面用確定ボタン横
        [SerializeField] ButtonController CancelButton;
        [SerializeField] ButtonController ResetButton;
        [SerializeField] ButtonController DeterminationButton;

        #endregion

        #region CharacterEnchantConfirm

        /// <summary>
        /// One parent object per material slot on the confirm panel. The number of entries caps how
        /// many material thumbnails can be shown.
        /// </summary>
        [SerializeField] List<GameObject> CharacterEnchantMaterialiListGameObject;
        /// <summary>
        /// Used as a template that is cloned into each slot; it is not shown itself.
        /// </summary>
        [SerializeField] CommonUnitThumbnail CharacterThumbnail;
        [SerializeField] ButtonController EnchanceCancelButton;

        #endregion
        [SerializeField] Button EnchanceButton;

        void Start()
        {
            BgmSoundLoader.LoadMyPage().Subscribe(audioClip =>
            {
                if(audioClip == null)
                {
                    return;
                }
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(audioClip);
            }).AddTo(this);

            // Unlike the break-limit page, the header view model here gets the header instance's
            // own GameObject.
            var havePoint = _havePointHeaderAParts.Instance.GetComponent<HavePointHeaderGoldView>();
            havePoint.Bind(new HavePointHeaderGoldViewModel(havePoint.gameObject));

            // One loaded sprite feeds both gold icons, the one on the material panel and the one
            // beside the confirm button. Each icon is enabled and activated only once the sprite
            // arrives.
            CommonIconLoader.LoadGoldIcon().Subscribe(sprite =>
            {
                NeedGoldNumberIcon.sprite = sprite;
                NeedGoldNumberIcon.enabled = true;
                NeedGoldNumberIcon.gameObject.SetActive(true);

                NeedGoldConfirmNumberIcon.sprite = sprite;
                NeedGoldConfirmNumberIcon.enabled = true;
                NeedGoldConfirmNumberIcon.gameObject.SetActive(true);
            }).AddTo(this);

            _chatButtonPartsNode.Instance.SetActive(true);
        }

        public void Bind(ICharacterEnhanceViewModel viewModel)
        {
            var categoryPlateView = _categoryPlate.Instance.GetComponent<CategoryPlateView>();
            categoryPlateView.Bind(viewModel.CategoryPlate);
            categoryPlateView.BindInformationButton(viewModel.SubTutorialInvoker);

            var plusButtonView = _plusButtonViewNode.Instance.GetComponent<PlusButtonView>();
            plusButtonView.Bind(viewModel.PlusButton);

            viewModel.CurrentHavingCharacterCount.SubscribeToText(HaveUnitNumberText_Current).AddTo(this);
            viewModel.MaxCharacterCapacity.SubscribeToText(HaveUnitNumberText_Max).AddTo(this);
            viewModel.PageName.SubscribeToText(ListTitleText).AddTo(this);

            // Each emitted list is handed as a whole to SlideListDView, which replaces what the
            // list shows.
            viewModel.ShowCharacterList.Subscribe(x =>
            {
                _slideListDNode.Instance.GetComponent<SlideListDView>().UpdateCharacterList(x);
            }).AddTo(this);

            //ソートボタン
            SortButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickSortButton()).AddTo(this);
            // Toggle on means ascending and off means descending. The mapped value is sent to the
            // view model, which publishes it back through SortOrder.
            SortToggle.OnValueChangedAsObservable()
            .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
            .Subscribe(viewModel.OnClickSortOrder)
            .AddTo(this);
            // Feeds SortOrder back into the toggle. DistinctUntilChanged drops repeated values,
            // and Unity's Toggle raises its change event only when isOn actually changes. Together
            // these stop the echo from the handler above from looping.
            viewModel.SortOrder
                .DistinctUntilChanged()
                .Subscribe(order =>
                {
                    SortToggle.isOn = order == SortOrder.Ascending ? true : false;
                }).AddTo(this);

            viewModel.SortName.SubscribeToText(SortTypeText).AddTo(this);

            // Both panels subscribe to the same view model. RequireGoldGold is bound in each, so
            // the two gold texts always show the same value.
            SubscribeMaterialSelect(viewModel);
            SubscribeConfirm(viewModel);
        }

        void SubscribeMaterialSelect(ICharacterEnhanceViewModel viewModel)
        {
            viewModel.TransitionMaterialSelectPage.Subscribe(_ =>
            {
                _popupAnimation.Play(BASE_SELECT_ANIMATION_STATENAME);
            }).AddTo(this);

            // Plays the cancel state before telling the view model, so the panel starts closing
            // before the view model reacts to going back to base selection.
            CancelButton.OnClickAsObservable().Subscribe(_ =>
            {
                _popupAnimation.Play(MATERIAL_SELECT_CANCEL_ANIMATION_STATENAME);
                viewModel.OnClickReselectBase();
            }).AddTo(this);

            ResetButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickMaterialSelectReset()).AddTo(this);
            DeterminationButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickMaterialSelectDecide()).AddTo(this);

            // Every new base character reloads its full image, grade icon and type icon, and
            // updates the name and level text.
            viewModel.BaseCharacterInfomation.Subscribe(info =>
            {
                MyPageCharacterImageLoader.LoadWholeCharacter(info.ResourceID).SubscribeToImage(PageInnerCharaImage).AddTo(this);

                CommonGradeImageLoader.LoadGradeIconWithoutBG(info.Grade)
                .SubscribeToImage(CommonGradeSmallImage)
                .AddTo(this);

                CommonIconLoader.LoadUnitTypeIconImage(info.Type).SubscribeToImage(UnitTypeIcon).AddTo(this);
                UnitNameText.text = info.Name;
                CurrentLevelNumberText.text = string.Format(LEVEL_FORMAT_STRING, info.Level);
                LockIcon.SetActive(info.IsLock);
                // The lock icon's sprite is loaded only when the character is locked, because the
                // icon stays hidden otherwise.
                if(info.IsLock)
                {
                    CommonIconLoader.LoadLockIcon().SubscribeToImage(LockIcon.GetComponent<Image>()).AddTo(this);
                }
            }).AddTo(this);

            viewModel.AfterLevel.SubscribeToText(AfterLevelNumberText).AddTo(this);

            // At max level the max icon is shown and both required-exp texts are hidden. When not
            // at max it is the other way round.
            viewModel.IsLevelMax.Subscribe(isMax =>
            {
                LevelMaxIcon.SetActive(isMax);
                NeedExpFixedText.gameObject.SetActive(!isMax);
                NeedExpNumberText.gameObject.SetActive(!isMax);
                if(isMax)
                {
                    CommonIconLoader.LoadMaxIconImage()
                    .SubscribeToImage(LevelMaxIcon.GetComponent<Image>())
                    .AddTo(this);
                }
            }).AddTo(this);

            // One value drives the gauge and the percent text. For example, 0.75 fills three
            // quarters of the gauge and shows "75%". Image.fillAmount clamps to 0–1, but the text
            // is not clamped.
            viewModel.ExpRate.Subscribe(rate =>
            {
                ExpGauge.fillAmount = rate;
                ExpRateText.text = string.Format(EXPERIENCE_RATE_FORMAT_STRING, (int)(rate * 100));
            }).AddTo(this);

            viewModel.NeedExp.SubscribeToText(NeedExpNumberText).AddTo(this);
            viewModel.AcquisitionExp.SubscribeToText(AcquisitionExpNumberText).AddTo(this);
            viewModel.RequireGoldGold.SubscribeToText(NeedGoldNumberText).AddTo(this);

            // True plays the material-select state and false plays the base-unselect state, so
            // clearing the last material changes the panel again.
            viewModel.IsSelectAnyMaterial.Subscribe(isSelect => {
                var animationName = isSelect ? MATERIAL_SELECT_ANIMATION_STATENAME : BASE_UNSELECT_ANIMATION_STATENAME;
                _popupAnimation.Play(animationName);
            }).AddTo(this);
        }

        void SubscribeConfirm(ICharacterEnhanceViewModel viewModel)
        {
            viewModel.TransitionConfirmPage.Subscribe(_ => {
                _popupAnimation.Play(MATERIAL_CONFIRM_ANIMATION_STATENAME);
            }).AddTo(this);

            // First clears every slot, then fills slots in order. If there are 7 materials and 5
            // slots, materials 0–4 get thumbnails and the last two are not shown. If there are
            // fewer materials, the extra slots stay empty.
            viewModel.MaterialCharacterList.Subscribe(charaList => {
                CharacterEnchantMaterialiListGameObject.ForEach( x => x.DestroyChildren() );
                foreach (var charaAndIndex in charaList.Select((x, i) => new { x, i }).Take(CharacterEnchantMaterialiListGameObject.Count))
                {
                    var instance = GameObject.Instantiate(CharacterThumbnail, CharacterEnchantMaterialiListGameObject[charaAndIndex.i].transform);
                    instance.Bind(charaAndIndex.x, false, true, false);
                }
            }).AddTo(this);

            viewModel.RequireGoldGold.SubscribeToText(NeedGoldConfirmNumberText).AddTo(this);
            // As with the material panel's cancel, the animation plays first and then the view
            // model is told.
            EnchanceCancelButton.OnClickAsObservable().Subscribe(_ =>
            {
                _popupAnimation.Play(MATERIAL_CONFIRM_CANCEL_ANIMATION_STATENAME);
                viewModel.OnClickConfirmCancel();
            }).AddTo(this);

            // Only tells the view model. Any animation after enhancing comes from the view model's
            // own observables, such as TransitionBaseCharacterList.
            EnchanceButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickEnhance();

            }).AddTo(this);
            
            // Going back to the list replays the page-in state. Its name is written inline here
            // rather than as one of the constants above.
            viewModel.TransitionBaseCharacterList.Subscribe(_ =>
            {
                _popupAnimation.Play("UnitEnhance_PageIn");
            }).AddTo(this);
        }
    }
}
