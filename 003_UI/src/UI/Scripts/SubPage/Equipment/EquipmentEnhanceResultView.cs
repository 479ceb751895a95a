/*
 * The popup view for the equipment enhance result screen. Bind stores the view model and creates
 * an EquipmentEnhanceResultConductor, passing this view twice. It then fills the material
 * thumbnails, the success or great-success images and the parameter panel, wires the buttons, and
 * starts loading the equipment image. Finally it plays the page-in state, ends the short loading
 * transition, and starts the conductor. The public methods mostly play animator states wrapped as
 * observables, or forward to EquipmentEnhanceResultParametersView and its experience gauge. Skip
 * involves the view model, the conductor, the parameter panel and the skip animation; OK notifies
 * the view model and closes through PopupController.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.Equipment
{
    /// <summary>
    /// 装備品強化結果画面のView
    /// </summary>
    public class EquipmentEnhanceResultView : Parts.Popup, IEquipmentEnhanceResultView {
        /// <summary>
        /// These are animator state names passed to Play and PlayAsync.
        /// </summary>
        const string POPUP_ANIMATION_OPEN = "EquipEnchanceResult_PageIn";
        const string POPUP_ANIMATION_CLOSE = "EquipEnchanceResult_Close";
        const string EQUIPMENT_STATUSUP_ANIMATION_STATE = "EquipEnchanceResult_StatusUp";
        const string EQUIPMENT_SKIP_ANIMATION_STATE = "EquipEnchanceResult_Skip";

        [SerializeField]
        private Animator _animator;
        [SerializeField]
        private Image _pageInnerEquipmentImage1;
        [SerializeField]
        private Image _pageInnerEquipmentImage2;
        [SerializeField]
        private Image _successTextImage;
        [SerializeField]
        private Image _bigSuccessTextImage;
        [SerializeField]
        private Image _successTextPlateImage;
        [SerializeField]
        private Image _bigSuccessTextPlateImage;
        [SerializeField]
        private Image _successTextEffect;
        [SerializeField]
        private Image _bigSuccessTextEffect;
        [SerializeField]
        private List<Image> _materialEquipmentThumbnailList = null;
        [SerializeField]
        private List<Transform> _materialEquipmentThumbnailParentList = null;
        [SerializeField]
        private Button _okButton = null;
        [SerializeField]
        private Button _skipButton = null;
        [SerializeField]
        private EquipmentEnhanceResultParametersView _equipmentEnhanceResultParametersView = null;

        IEquipmentEnhanceResultViewModel _viewModel = null;
        /// <summary>
        /// Created anew on every Bind and used by the skip handler. Clicking skip before Bind would
        /// therefore find it null.
        /// </summary>
        EquipmentEnhanceResultConductor _transitionConductor;

        // ここから装備品強化結果カスタムブルーム
        [SerializeField]
        private Material _CustomBloomOutline;
        // ここまで

        /// <summary>
        /// ポップアップが開くときの処理
        /// </summary>
        /// <returns>IEnumerator</returns>
        public override IEnumerator Open() {
            // Open yields nothing because Bind starts the page-in state itself with
            // _animator.Play.
            yield break;
        }

        /// <summary>
        /// ポップアップが閉じるとき
        /// </summary>
        /// <returns> IEnumerator</returns>
        public override IEnumerator Close() {
            yield return _animator.PlayAsync(POPUP_ANIMATION_CLOSE);
            // Deactivation waits for the close animation to finish.
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="viewModel">装備品強化結果のViewModel</param>
        public void Bind(IEquipmentEnhanceResultViewModel viewModel) {
            _viewModel = viewModel;

            // This view is passed as two of the constructor's arguments.
            _transitionConductor = new EquipmentEnhanceResultConductor(_viewModel.EquipmentEnhanceResultParametersViewModel, this, this);

            BindToMaterialThumbneilList(_viewModel.MaterialEquipmentThumbnail);

            // 装備品成功画像のビインド
            BindToSuccessImage();

            // 装備品強化結果のパラメータのビインド
            BindToEquipmentParameters(_viewModel.EquipmentEnhanceResultParametersViewModel);

            // Buttons are wired after the panel is bound, and before the conductor starts in the
            // last step.
            BindToButton();

            // 装備品Imageのビインド
            PageInnerEquipmentImageLoader.Load(_viewModel.ResourceID)
                .Subscribe(sprite =>
                {
                    // Only the first image is switched active here, and only it gets the mesh-type
                    // call. The second image gets the sprite as loaded and keeps its current
                    // active state.
                    _pageInnerEquipmentImage1.sprite = sprite.SetMeshType(SpriteMeshType.FullRect);
                    _pageInnerEquipmentImage1.gameObject.SetActive(true);
                    _pageInnerEquipmentImage2.sprite = sprite;
                },
                    ex => { Debug.unityLogger.LogError("AssetBundle", "[EquipmentImage]" + ex.Message); })
                .AddTo(this);

            // 装備品強化結果画面の開く演出
            _animator.Play(POPUP_ANIMATION_OPEN);

            // ローディング演出を終了する
            LoadingShortTransition.SetDestroyable(true);
            // The loading transition is ended once everything has been bound and the page-in has
            // started, so the result screen is ready underneath it.
            LoadingShortTransition.EndLoading(null);

            // The conductor starts last, after the view model, panel, buttons and page-in state
            // are all in place.
            _transitionConductor.AnimationStart();
        }

        /// <summary>
        /// ボタンのビインド
        /// </summary>
        private void BindToButton()
        {
            _skipButton.OnClickAsObservable()
                        .Subscribe(_ =>
                        {
                            // The order matters: the view model is told first, then the conductor.
                            // The skip button is hidden so it cannot fire again, and then the
                            // panel jumps to its after state and the skip animation plays.
                            _viewModel.OnSkipButton();
                            
                            _transitionConductor.OnSkip();
                            _skipButton.gameObject.SetActive(false);

                            OnSkip();
                        })
                        .AddTo(this);

            _okButton.OnClickAsObservable()
                        .Subscribe(_ =>
                        {
                            _viewModel.OnOkButton();

                            // Wrapping PopupController's Close coroutine in an observable and
                            // subscribing is what runs it. The subscription is tied to this
                            // object.
                            Observable.FromCoroutine(PopupController.Instance.Close)
                            .Subscribe()
                            .AddTo(this);
                        })
                        .AddTo(this);
        }

        /// <summary>
        /// 装備品成功画像のビインド
        /// </summary>
        private void BindToSuccessImage() {
            // Any other result value leaves all six success images hidden.
            bool isSuccess = _viewModel.EnhanceResult == EnhanceResultState.Success;
            bool isGreatSuccess = _viewModel.EnhanceResult == EnhanceResultState.GreatSuccess;
            _successTextPlateImage.gameObject.SetActive(isSuccess);
            _successTextImage.gameObject.SetActive(isSuccess);
            _successTextEffect.gameObject.SetActive(isSuccess);
            _bigSuccessTextPlateImage.gameObject.SetActive(isGreatSuccess);
            _bigSuccessTextImage.gameObject.SetActive(isGreatSuccess);
            _bigSuccessTextEffect.gameObject.SetActive(isGreatSuccess);
        }

        /// <summary>
        /// 装備品のサムネイルのビインド
        /// </summary>
        private void BindToMaterialThumbneilList(ReadOnlyCollection<string> thumbNailList) {
            // Slots at or beyond the thumbnail count are hidden. For example, five parent slots
            // and three ids leave slots 3 and 4 inactive. The index is also used on
            // _materialEquipmentThumbnailList, so that list needs an entry for every slot that
            // gets used.
            _materialEquipmentThumbnailParentList.Foreach((x, i) => {
                bool isActive = i < thumbNailList.Count;
                x.gameObject.SetActive(isActive);

                if (!isActive) return;

                LoadEquipmentThumbnail(x, _materialEquipmentThumbnailList[i], thumbNailList[i]);
            });
        }

        private void LoadEquipmentThumbnail(Transform parent, Image image, string resourceID)
        {
            // A null or empty id hides the whole slot instead of loading.
            if (string.IsNullOrEmpty(resourceID))
            {
                parent.gameObject.SetActive(false);
                return;
            }

            CommonEquipmentThumbnailLoader.Load(resourceID)
                .Subscribe(sprite =>
                {
                    image.sprite = sprite;
                    // The image is activated only when its sprite arrives, so the slot stays empty
                    // while loading.
                    image.gameObject.SetActive(true);
                })
                .AddTo(this);
        }

        /// <summary>
        /// 装備品強化結果のパラメータのビインド
        /// </summary>
        private void BindToEquipmentParameters(IEquipmentEnhanceResultParametersViewModel equipmentEnhanceResultParametersViewModel)
        {
            _equipmentEnhanceResultParametersView.Bind(equipmentEnhanceResultParametersViewModel);
        }

        /// <summary>
        /// ページイン演出再生
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> PlayPageInAnimation()
        {
            // FromCoroutine emits once the page-in state finishes. The Do step then hides both
            // text effects, and only if the observable is subscribed.
            return Observable.FromCoroutine(cancellation => _animator.PlayAsync(POPUP_ANIMATION_OPEN, cancellation))
            .Do(_ => {
                    _successTextEffect.gameObject.SetActive(false);
                    _bigSuccessTextEffect.gameObject.SetActive(false);
            }); 
        }

        /// <summary>
        /// スキップ演出再生
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> PlaySkipAnimation()
        {
            // Nothing plays until the returned observable is subscribed, as OnSkip does.
            return Observable.FromCoroutine(cancellation => _animator.PlayAsync(EQUIPMENT_SKIP_ANIMATION_STATE, cancellation));
        }

        /// <summary>
        /// 装備品強化結果のパラメータのステータスアップ演出再生
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> PlayStatusUpAnimation()
        {
            // The skip button is hidden when this method is called, even before the returned
            // animation is subscribed.
            _skipButton.gameObject.SetActive(false);
            return Observable.FromCoroutine(cancellation => _animator.PlayAsync(EQUIPMENT_STATUSUP_ANIMATION_STATE, cancellation));
        }

        /// <summary>
        /// 装備品のレベルテキストを変更
        /// </summary>
        /// <param name="level">装備品レベル</param>
        public void SetLevelText(int level)
        {
            // Only the text changes; its visibility was fixed when the panel was bound.
            _equipmentEnhanceResultParametersView.SetAfterLevelText(level);
        }

        /// <summary>
        /// 装備品のパラメータのレベルアップ演出を再生
        /// </summary>
        /// <param name="hasNext"> 続きがあるか </param>
        /// <returns></returns>
        public IObservable<Unit> PlayLevelUpImageAnimation(bool hasNext)
        {
            // The coroutine's cancellation token is ignored here, so disposing the subscription
            // does not reach PlayLevelUpImageAnimation.
            return Observable.FromCoroutine(
            _ => _equipmentEnhanceResultParametersView.GetExperienceGaugeView().PlayLevelUpAnimation(hasNext));
        }

        /// <summary>
        /// レベルアップ、ステータスアップの演出をスキップする
        /// </summary>
        public void OnSkip()
        {
            // The panel jumps to its final values before the skip animation starts.
            _equipmentEnhanceResultParametersView.OnSkip();

            // スキップ演出
            PlaySkipAnimation().Subscribe().AddTo(this);
        }

        /// <summary>
        /// 装備品レベルをMaxにして表示する
        /// </summary>
        public void ShowLevelMax()
        {
            _equipmentEnhanceResultParametersView.ShowLevelMax();
        }

        /// <summary>
        /// 二重矢印表示
        /// </summary>
        private void SetActiveDoubleArrowImage()
        {
            _equipmentEnhanceResultParametersView.SetActiveDoubleArrowImage();
        }

        /// <summary>
        /// 経験値ゲージのアニメーション
        /// </summary>
        /// <param name="gaugeUpParameters"> 経験値アニメーションをするために必要な要素 </param>
        public IObservable<Unit> PlayExperienceGaugeAnimationAsObservable(EquipmentEnhanceResultGaugePresentation gaugeUpParameters)
        {
            return _equipmentEnhanceResultParametersView.GetExperienceGaugeView().PlayExperienceGaugeAnimationAsObservable(gaugeUpParameters);
        }

        /// <summary>
        /// 経験値ゲージを更新する
        /// </summary>
        /// <param name="currentExperience"> 経験値 </param>
        /// <param name="maxExperience"> 次のレベルまでの経験値 </param>
        public void UpdateExperienceGauge(long currentExperience, long maxExperience, bool isSE = true)
        {
            // isSE defaults to true and is passed straight to the gauge.
            _equipmentEnhanceResultParametersView.GetExperienceGaugeView().UpdateExperienceGauge(currentExperience, maxExperience, isSE);
        }

        /// <summary>
        /// 装備品強化前のジングル再生
        /// </summary>
        public void PlayBeforeEnhanceJingle()
        {
            SoundPlayer.Instance.PlayJingle(JingleType.EquipmentEnhancementBefore);
        }

        /// <summary>
        /// 装備品強化成功のジングル再生
        /// </summary>
        public void PlaySuccessJingle()
        {
            // Any result other than GreatSuccess plays the normal success jingle, including
            // results that show no success image.
            if (_viewModel.EnhanceResult == EnhanceResultState.GreatSuccess)
            {
                SoundPlayer.Instance.PlayJingle(JingleType.EquipmentEnhancementBigSuccess);
            }
            else
            {
                SoundPlayer.Instance.PlayJingle(JingleType.EquipmentEnhancementSuccess);
            }
        }
        // ここから装備品強化結果カスタムブルーム
        void Start()
        {
            // The popup filter colour is set to fully transparent black when this view starts.
            PopupController.Instance.ChangeFilterColor(new Color(0f, 0f, 0f, 0f));
            // The custom bloom material goes on the first equipment image only.
            _pageInnerEquipmentImage1.material = _CustomBloomOutline;
        }
        // ここまで
    }
}
