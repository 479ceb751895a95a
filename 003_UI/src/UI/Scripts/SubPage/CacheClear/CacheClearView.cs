/*
 * Popup that starts the view model's cache-clear coroutine as soon as a view model is bound. It
 * fills a gauge image from the model's progress rate on every yield and tells the model it is done
 * when the coroutine finishes or throws. Bind stores the model in a reactive property, and Start
 * runs Initialize for each non-null value.
 */
using System.Collections;
using UI.Scripts.Interfaces.CacheClear;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.CacheClear 
{
    public class CacheClearView : Parts.Popup 
    {
        [SerializeField, Header("ポップアップAnimator")]
        private Animator _popupAnimator;

        [SerializeField, Header("進捗ゲージImage")]
        private Image _progressGaugeImage;

        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        private ReactiveProperty<ICacheClearViewModel> _viewModel = new ReactiveProperty<ICacheClearViewModel>();

        #region PublicMethod
        public void Bind(ICacheClearViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }
        #endregion

        #region PrivateMethod

        // ViewModelの生成が完了した時点で呼び出し(viewModelが不正でないことはBind時に保証されている前提)
        private void Initialize(ICacheClearViewModel viewModel)
        {
            // SetFilterClickClose(false) is called before the clear starts, ahead of the
            // coroutine's first step.
            PopupController.Instance.SetFilterClickClose(false);

            // Passing true publishes a value on every yield, so the gauge refreshes once per step.
            // Both the error and the completion handlers call OnCacheClearCompleted, so a failed
            // clear reaches the model the same way as a finished one, and the exception goes no
            // further.
            Observable.FromCoroutine(viewModel.ProcessCacheClearAsync, true)
                .Subscribe(_ =>
                {
                    ApplyProgressGauge();
                },
                ex =>
                {
                    viewModel.OnCacheClearCompleted();
                },
                () =>
                {
                    viewModel.OnCacheClearCompleted();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Reads the model from the property rather than from Initialize's argument.
        /// Image.fillAmount clamps to the 0 to 1 range, so a rate outside it is pinned to an empty
        /// or full gauge.
        /// </summary>
        private void ApplyProgressGauge()
        {
            _progressGaugeImage.fillAmount = _viewModel.Value.GetCacheClearProgressRate();
        }

        #endregion


        #region overrideMethod
        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            yield return _popupAnimator.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimator.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        #endregion


        #region UnityMethod
        // ViewModelの初期化処理は戻り値待ちの為Start()で行う
        private void Start()
        {
            _viewModel.Where(x => !(x is null)).Subscribe(Initialize)
            .AddTo(this);
        }
        #endregion
    }
}
