/*
 * Sets up the character break-limit page: it fills the category plate, shows the chat button and
 * footer, and hands the two sub-view-models to the select and detail components on the same
 * GameObject. It then links each animation trigger from the view model to a fixed Animator state,
 * so the view model decides when each animation plays. Start runs separately and binds the gold
 * header and starts the page music once its clip has loaded. Every subscription is tied to this
 * GameObject with AddTo(this), so all of them are disposed when it is destroyed.
 */
using System;
using DG.Tweening;
using UI.Scripts.Interfaces.Character.BreakLimit;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UI.Scripts.Sound;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageViewModels.Common;

namespace UI.Scripts.Page.Character
{
    /// <summary>
    /// Bind fetches both sibling views with GetComponent, so this attribute makes sure they exist
    /// on the same GameObject and those calls cannot return null.
    /// </summary>
    [RequireComponent(typeof(CharacterBreakLimitSelectView), typeof(CharacterBreakLimitDetailView))]
    public class CharacterBreakLimitView : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("ポイントヘッダーA")]
        NodeFactory _havePointPartsNode = null;

        [SerializeField]
        [Tooltip("チャットボタン")]
        NodeFactory _chatButtonNode = null;

        [SerializeField]
        [Tooltip("フッターA")]
        NodeFactory _footerANode = null;

        [SerializeField]
        NodeFactory _categoryPlate = null;

        [SerializeField]
        Animator _animator;

        const string PAGE_IN_ANIME_STATE = "UnitBreakLimit_PageIn";
        const string BASE_SELECT_ANIME_STATE = "UnitBreakLimit_BaseSelect";
        const string BASE_SELECT_CANCEL_ANIME_STATE = "UnitBreakLimit_BaseCancel";
        const string BEFORE_MATERIAL_SELECT_ANIME_STATE = "UnitBreakLimit_BeforeSelectMaterial";
        const string MATERIAL_SELECT_ANIME_STATE = "UnitBreakLimit_MaterialSelect";
        const string CONFIRM_ANIME_STATE = "UnitBreakLimit_Confirm";
        const string CONFIRM_CANCEL_ANIME_STATE = "UnitBreakLimit_ConfirmCancel";
        const string NONE_MATERIAL_ANIME_STATE = "UnitBreakLimit_NoMaterial";
        const string NONE_MATERIAL_CANCEL_ANIME_STATE = "UnitBreakLimit_NoMaterialCancel";

        public void Bind(ICharacterBreakLimitViewModel viewModel)
        {
            // The category plate also gets the sub-tutorial invoker, which wires the plate's
            // information button to it.
            var categoryPlateView = _categoryPlate.Instance.GetComponent<CategoryPlateView>();
            categoryPlateView.Bind(viewModel.CategoryPlateViewModel);
            categoryPlateView.BindInformationButton(viewModel.SubTutorialInvokerViewModel);

            _chatButtonNode.Instance.SetActive(true);
            _footerANode.Instance.SetActive(true);

            GetComponent<CharacterBreakLimitSelectView>().Bind(viewModel.BreakLimitSelectCharacterViewModel);
            GetComponent<CharacterBreakLimitDetailView>().Bind(viewModel.BreakLimitCharacterDetailViewModel);

            // Each handler ignores the emitted value and only plays its state, so only when a
            // trigger fires matters. The state names must match the states in the controller
            // assigned to _animator.
            viewModel.PlayAnimationPageIn.Subscribe(_ => _animator.Play(PAGE_IN_ANIME_STATE)).AddTo(this);
            viewModel.PlayAnimationBaseSelect.Subscribe(_ => _animator.Play(BASE_SELECT_ANIME_STATE)).AddTo(this);
            viewModel.PlayAnimationBaseSelectCancel.Subscribe(_ => _animator.Play(BASE_SELECT_CANCEL_ANIME_STATE)).AddTo(this);
            viewModel.PlayAnimationMaterialSelect.Subscribe(_ => _animator.Play(MATERIAL_SELECT_ANIME_STATE)).AddTo(this);
            viewModel.PlayAnimationBeforeMaterialSelect.Subscribe(_ => _animator.Play(BEFORE_MATERIAL_SELECT_ANIME_STATE)).AddTo(this);
            viewModel.PlayAnimationNoMaterial.Subscribe(_ => _animator.Play(NONE_MATERIAL_ANIME_STATE)).AddTo(this);
            viewModel.PlayAnimationNoMaterialCancel.Subscribe(_ => _animator.Play(NONE_MATERIAL_CANCEL_ANIME_STATE)).AddTo(this);
            viewModel.PlayAnimationConfirm.Subscribe(_ => _animator.Play(CONFIRM_ANIME_STATE)).AddTo(this);
            viewModel.PlayAnimationConfirmCancel.Subscribe(_ => _animator.Play(CONFIRM_CANCEL_ANIME_STATE)).AddTo(this);
        }

        void Start()
        {
            // The header view model is given this page's GameObject, not the header instance's
            // own.
            _havePointPartsNode.Instance.GetComponent<HavePointHeaderGoldView>().Bind(new HavePointHeaderGoldViewModel(this.gameObject));

            BgmSoundLoader.LoadMyPage().Subscribe(audioClip =>
            {
                // A null clip skips PlayBgm, so the music already playing keeps going.
                if(audioClip == null)
                {
                    return;
                }
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(audioClip);
            }).AddTo(this);
        }
    }
}
