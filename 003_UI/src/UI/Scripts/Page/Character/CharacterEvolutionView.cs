/*
 * Root of the character evolution screen. Bind sets up the category plate, shows the footer and
 * hands the sub view models to the select and confirm components. RequireComponent makes sure
 * those components exist on the same GameObject. It then switches animator states between the
 * selection and confirmation pages whenever the view model signals. Start sets up the gold header
 * and the background music without using the view model.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Character.Evolution;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UI.Scripts.UIEnum;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Page.Character
{
    /// <summary>
    /// キャラ進化画面View
    /// </summary>
    [RequireComponent(typeof(CharacterEvolutionSelectView))]
    [RequireComponent(typeof(CharacterEvolutionConfirmView))]
    [DisallowMultipleComponent]
    public class CharacterEvolutionView : MonoBehaviour
    {
        /// <summary>
        /// These must match the state names in the Animator's controller, because Animator.Play
        /// looks states up by name.
        /// </summary>
        private const string CHARACTER_SELECTED_CONFIRM_ANIMATION_STATE_NAME 
            = "UnitEvolution_Confirm";
        /// <summary>
        /// State that plays when the confirmation page is cancelled and the screen returns to
        /// selection.
        /// </summary>
        private const string ANIMATION_STATE_CANCEL = "UnitEvolution_ConfirmCancel";

        /// <summary>
        /// Animator that plays the page transition states named above.
        /// </summary>
        [SerializeField]
        private Animator _animator;
        
        //ポイント(ゴールド)ヘッダー
        [SerializeField, Tooltip("ポイントヘッダーA")]
        private NodeFactory _havePointPartsNode;

        /// <summary>
        /// Chat button node. This class does not use it.
        /// </summary>
        [SerializeField, Tooltip("チャットボタン")]
        private NodeFactory _chatButtonNode;

        /// <summary>
        /// Footer node, which Bind activates.
        /// </summary>
        [SerializeField, Tooltip("フッターA")]
        private NodeFactory _footerANode;

        // カテゴリープレート
        [SerializeField, Tooltip("カテゴリープレート")]
        private NodeFactory _categoryPlateNode;
        
        /// <summary>
        /// Binds the header parts first, then the two sub views, then the page transition signals.
        /// </summary>
        public void Bind(ICharacterEvolutionViewModel viewModel)
        {
            //カテゴリパーツ
            var categoryPlateView = _categoryPlateNode.Instance
                .GetComponent<CategoryPlateView>();

            // The category plate gets its own view model.
            categoryPlateView
                .Bind(viewModel.CategoryPlateViewModel);
            
            // The plate's information button is bound to the sub tutorial view model.
            categoryPlateView
                .BindInformationButton(viewModel.SubTutorialInvokerViewModel);

            //フッターの表示
            _footerANode.Instance.SetActive(true);

            //選択画面側への処理
            var selectView = GetComponent<CharacterEvolutionSelectView>();
            // The select view gets its part of the view model.
            selectView.Bind(viewModel.SelectViewModel);
            
            //確認画面側への処理
            var confirmView = GetComponent<CharacterEvolutionConfirmView>();
            // The confirm view gets its part of the view model.
            confirmView.Bind(viewModel.ConfirmViewModel);
            
            
            // Each TransitionToConfirmPage emission plays the confirm animation state.
            viewModel
                .TransitionToConfirmPage
                .Subscribe(_ =>
                {
                    // Plays the confirm state from its start.
                    _animator.Play(CHARACTER_SELECTED_CONFIRM_ANIMATION_STATE_NAME);
                })
                .AddTo(this);

            // Each ReturnSelectBaseChara emission plays the cancel state, which goes back to
            // selection.
            viewModel
                .ReturnSelectBaseChara
                .Subscribe( _ =>
                {
                    // Plays the cancel animation state.
                    _animator.Play(ANIMATION_STATE_CANCEL);
                })
                .AddTo(this);
        }

        /// <summary>
        /// Gold header and background music are set up here and do not depend on Bind.
        /// </summary>
        private void Start()
        {
            //ポイントParts
            var havePointPartsView = _havePointPartsNode.Instance
                .GetComponent<HavePointHeaderGoldView>();

            //ゴールド
            havePointPartsView.Bind(new HavePointHeaderGoldViewModel(gameObject));   

            //背景音再生
            BgmSoundLoader.LoadMyPage()
                .Subscribe(audioClip =>
                {
                    // A null clip is skipped, so the current BGM keeps playing.
                    if (audioClip == null) return;
                    // Otherwise the loaded clip is played through the shared SoundPlayer
                    // singleton.
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(audioClip);
                })
                .AddTo(this);
        }
    }
}
