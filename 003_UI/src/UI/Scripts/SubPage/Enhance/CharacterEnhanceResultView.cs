/*
 * Shows the popup with a character's enhancement result. On Bind it loads the character art and
 * material thumbnails, picks the success or great-success banner and its jingle, wires the skip
 * and OK buttons, and binds the parameters panel. It then tells the view model's conductor to
 * start the animation. The page-in, status-up, level-up, gauge, skip and max-level steps are
 * public methods that play Animator states or forward to the parameters panel, leaving their order
 * to the caller. Open yields nothing, so the page-in plays only through PlayPageInAnimation. Close
 * plays the close state and then deactivates the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character.Enhance;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.Enhance
{
    public class CharacterEnhanceResultView : Parts.Popup
    {
        /// <summary>
        /// These are Animator state names and must match the states in the attached animator
        /// controller.
        /// </summary>
        private const string POPUP_ANIMATION_OPEN = "UnitEnchanceResult_PageIn";
        private const string POPUP_ANIMATION_CLOSE = "UnitEnchanceResult_Close";
        private const string STATUSUP_ANIMATION_STATE = "UnitEnchanceResult_StatusUp";
        private const string SKIP_ANIMATION_STATE = "UnitEnchanceResult_Skip";
        private const string LEVELMAX_ANIMATION_STATE = "UnitEnchanceResult_MaxIcon";
        
        [SerializeField] private Button _skipButton;

        [SerializeField] private Button _okButton;

        [SerializeField] private Image _successTextImage;

        [SerializeField] private Image _bigSuccessTextImage;

        [SerializeField] private Image _successTextPlateImage;

        [SerializeField] private Image _bigSuccessTextPlateImage;

        [SerializeField] private Image _successTextEffect;

        [SerializeField] private Image _bigSuccessTextEffect;

        [SerializeField] private List<Image> _materialThumbnailImageList;

        /// <summary>
        /// 素材を表示しない時に非表示か判定して消したい親たち
        /// サイズと順序は_materialThumbnailImageListに対応している
        /// </summary>
        [SerializeField] private List<Transform> _materialThumbnailParentList;

        [SerializeField] private Image _characterImage0;

        [SerializeField] private Image _characterImage1;

        [SerializeField] private CharacterEnhanceResultParametersView _characterEnhanceResultParametersView;

        [SerializeField] private Animator _animator;

        /// <summary>
        /// Starts as the normal success jingle. BindToSuccessImage switches it for a great success,
        /// so PlaySuccessJingle picks the right sound only after Bind.
        /// </summary>
        private JingleType _SuccessJingle = JingleType.EquipmentEnhancementSuccess;

        /// <summary>
        /// Start assigns this material to _characterImage0 only; _characterImage1 keeps its own
        /// material.
        /// </summary>
        [SerializeField] private Material _CustomBloomOutline;

        public override IEnumerator Open()
        {
            yield break;
        }

        /// <summary>
        /// Close waits for the close animation to finish before deactivating the object;
        /// deactivating first would stop the Animator mid-clip.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _animator.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The parameters panel is bound before AnimationStart, so its view model is already set
        /// when the conductor begins.
        /// </summary>
        public void Bind(ICharacterEnhanceResultViewModel viewModel)
        {
            LoadImages(viewModel);
            BindToSuccessImage(viewModel);
            BindToButton(viewModel);
            _characterEnhanceResultParametersView.Bind(viewModel.ResultParametersViewModel);
            viewModel.EnhanceResultConductor.AnimationStart();
        }

        private void BindToButton(ICharacterEnhanceResultViewModel viewModel)
        {
            // On skip, the view model and then the conductor are notified, and the button is
            // hidden so it can't be clicked again.
            _skipButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnSkipButton();
                viewModel.EnhanceResultConductor.OnSkip();
                _skipButton.gameObject.SetActive(false);
            }).AddTo(this);
            _okButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnOkButton();
                // The OK button closes every open popup through PopupController, not just this
                // one.
                PopupController.Instance.CloseAllStartAsCoroutine();
            }).AddTo(this);

        }

        private void BindToSuccessImage(ICharacterEnhanceResultViewModel viewModel)
        {
            // 成功と大成功の差分をSEのための要因とする
            if(viewModel.Result == EnhanceResultState.GreatSuccess) _SuccessJingle = JingleType.EquipmentEnhancementBigSuccess;
            // Each success image shows only for its exact result state. A result that is neither
            // Success nor GreatSuccess hides all six images and keeps the default jingle.
            _successTextPlateImage.gameObject.SetActive(viewModel.Result == EnhanceResultState.Success);
            _successTextImage.gameObject.SetActive(viewModel.Result == EnhanceResultState.Success);
            _successTextEffect.gameObject.SetActive(viewModel.Result == EnhanceResultState.Success);

            _bigSuccessTextPlateImage.gameObject.SetActive(viewModel.Result == EnhanceResultState.GreatSuccess);
            _bigSuccessTextImage.gameObject.SetActive(viewModel.Result == EnhanceResultState.GreatSuccess);
            _bigSuccessTextEffect.gameObject.SetActive(viewModel.Result == EnhanceResultState.GreatSuccess);
        }

        private void LoadImages(ICharacterEnhanceResultViewModel viewModel)
        {
            // キャラクター画像
          MyPageCharacterImageLoader.LoadWholeCharacter(viewModel.CharacterResourceID).Subscribe(sprite =>
          {
              // Both images get the same loaded character art, but _characterImage0 receives the
              // sprite returned by SetMeshType with FullRect and, in Start, the custom bloom
              // material.
              _characterImage0.sprite =
                  SpriteExtension.SetMeshType(sprite, SpriteMeshType.FullRect);
              _characterImage0.gameObject.SetActive(true);

              _characterImage1.sprite = sprite;
              _characterImage1.gameObject.SetActive(true);
          }).AddTo(this);

          // 素材キャラクター画像
          viewModel.UnitEnchancesResourceIDList.Foreach((resourceID, index) =>
          {
              CommonCharacterThumbnailLoader.Load(resourceID)
                  .Subscribe(sprite =>
                  {
                      _materialThumbnailImageList[index].sprite = sprite;
                      _materialThumbnailImageList[index].gameObject.SetActive(true);
                  }).AddTo(this);
          });
          // Parents past the material count are hidden. For example, with 2 materials and 5
          // parents, the parents at indexes 2, 3 and 4 are deactivated.
          _materialThumbnailParentList.Skip(viewModel.UnitEnchancesResourceIDList.Count).Foreach(x =>
          {
                // 素材キャラクターの画像がない親を非表示
              x.gameObject.SetActive(false);
          });
        }

        /// <summary>
        /// ページインのアニメーションを再生する
        /// </summary>
        public IObservable<Unit> PlayPageInAnimation()
        {
            // FromCoroutine emits once when PlayAsync finishes, so the Do step hides both success
            // effects only after the page-in has played.
            return Observable.FromCoroutine(_ => _animator.PlayAsync(POPUP_ANIMATION_OPEN, _))
                .Do(_ =>
                {
                    _successTextEffect.gameObject.SetActive(false);
                    _bigSuccessTextEffect.gameObject.SetActive(false);
                });
        }

        /// <summary>
        /// 成功文言の再生
        /// </summary>
        public IObservable<Unit> PlayStatusUpAnimation()
        {
            // The skip button is hidden as soon as the status-up animation starts, so it can't be
            // used from this point on.
            _skipButton.gameObject.SetActive(false);
            return Observable.FromCoroutine(_ => _animator.PlayAsync(STATUSUP_ANIMATION_STATE, _));
        }

        public void SetLevelText()
        {
            _characterEnhanceResultParametersView.SetAfterLevelText();
        }

        /// <summary>
        /// レベルアップ画像再生
        /// </summary>
        public IObservable<Unit> PlayLevelUpImageAnimation(bool hasNext)
        {
            return _characterEnhanceResultParametersView.PlayLevelUpAnimation(hasNext);
        }

        /// <summary>
        /// 強化スキップボタンを押した時の処理
        /// </summary>
        public void OnSkip()
        {
            _characterEnhanceResultParametersView.OnSkip();
            // Play jumps straight to the skip state and isn't awaited, unlike the observable-based
            // steps.
            _animator.Play(SKIP_ANIMATION_STATE);
        }

        /// <summary>
        /// 最大レベルのキャラクターを強化した時の画面
        /// </summary>
        public void ShowLevelMax()
        {
            _characterEnhanceResultParametersView.ShowLevelMax();
            _animator.Play(LEVELMAX_ANIMATION_STATE);
        }

        public IObservable<Unit> PlayExperienceGaugeAnimationAsObservable(
            CharacterEnhanceResultGaugePresentation gaugeUpParameters)
        {
            return _characterEnhanceResultParametersView.PlayExperienceGaugeAnimation(gaugeUpParameters);
        }

        public void UpdateExperienceGauge(float currentRate, long maxExperience)
        {
            _characterEnhanceResultParametersView.UpdateExperienceGauge(currentRate, maxExperience);
        }

        private void SetActiveDoubleArrowImage()
        {
            _characterEnhanceResultParametersView.SetActiveDoubleArrowImage();
        }

        // 強化直前に鳴らしたいSE
        public void PlayBeforeEnhanceJingle()
        {
            SoundPlayer.Instance.PlayJingle(JingleType.EquipmentEnhancementBefore);
        }
        
        // 強化成功直前に鳴らしたいSE
        public void PlaySuccessJingle()
        {
            // Plays whichever jingle BindToSuccessImage picked, or the normal success jingle if
            // the result wasn't a great success.
            SoundPlayer.Instance.PlayJingle(_SuccessJingle);
        }

        private void Start()
        {
            // The popup filter's color is set to fully transparent black (alpha 0).
            PopupController.Instance.ChangeFilterColor(new Color(0, 0, 0, 0));
            _characterImage0.material = _CustomBloomOutline;
        }
    }
}
