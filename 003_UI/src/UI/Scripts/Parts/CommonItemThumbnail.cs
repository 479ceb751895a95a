/*
 * Shows an item thumbnail and forwards taps to its view model. Bind only stores the model in a
 * reactive property, and Start subscribes to it, so each non-null model runs Initialize.
 * Initialize drops the previous input handlers, starts loading the item sprite by resource ID and,
 * for touchable models, registers click and long-press handlers on the shared event trigger. Input
 * handlers live in _inputActionDisposables, which is cleared for each model and disposed with the
 * GameObject, while the sprite loads are tied directly to the GameObject.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// SSRの石や混魂の小やスタミナ回復などのサムネイルの生成を担うViewです
    /// </summary>
    public class CommonItemThumbnail : MonoBehaviour
    {
        #region Bindの前に設定しておく必要のあるフィールド

        /// <summary>
        /// イベント用オブジェクト(完全初期化を行うのでBind前に設定しておいて下さい)
        /// </summary>
        [SerializeField]
        private InputActionEventTrigger _inputActionEventTrigger = default;

        #endregion

        /// <summary>
        /// SSRの石や混魂の小やスタミナ回復などのサムネイル表示に使用するためのViewModel
        /// </summary>
        private ReactiveProperty<ICommonItemThumbnailViewModel> _viewModel = new ReactiveProperty<ICommonItemThumbnailViewModel>();

        /// <summary>
        /// 入力イベントの購読
        /// </summary>
        private readonly CompositeDisposable _inputActionDisposables = new CompositeDisposable();

        /// <summary>
        /// SSRの石や混魂の小やスタミナ回復などのサムネイル
        /// </summary>
        [SerializeField]
        private Image Thumbnail = default;

        /// <summary>
        /// SSRの石や混魂の小やスタミナ回復などのサムネイル表示に使用するためのViewModel
        /// </summary>
        /// <param name="param">使用するViewModel</param>
        public void Bind(ICommonItemThumbnailViewModel param)
        {
            // Binding the same model object again changes nothing, because ReactiveProperty skips
            // an equal value, so Initialize does not rerun; a model bound before Start is picked
            // up when Start subscribes.
            _viewModel.Value = param;
        }

        /// <summary>
        /// 画面を初期化をします
        /// </summary>
        /// <param name="param">使用するViewModel</param>
        private void Initialize(ICommonItemThumbnailViewModel param)
        {
            // Clear disposes the old handlers but keeps the container usable for new ones, unlike
            // Dispose.
            this._inputActionDisposables.Clear();

            // アイコン画像のロード
            SetLoadIcon(param);

            // タップ不可の場合、ここでreturn
            if (!param.IsTouchable)
            {
                // A non-touchable item returns after the clear with no handlers, even if the
                // previous model had them.
                return;
            }

            // クリックイベントの追加
            this.SetUpInputActionClickEvent(param);

            // 長押しイベントの追加
            this.SetUpInputActionLongPressEvent(param);
        }

        /// <summary>
        /// 画像のロードを行う
        /// </summary>
        /// <param name="param">使用するViewModel</param>
        private void SetLoadIcon(ICommonItemThumbnailViewModel param)
        {
            // The image is shown only once a sprite arrives; the load is tied to the GameObject
            // rather than _inputActionDisposables, so rebinding does not cancel a load already
            // running.
            CommonItemThumnailLoader.Load(param.ResourceID).Subscribe(sprite => {
                this.Thumbnail.sprite = sprite;
                this.Thumbnail.gameObject.SetActive(true);
            },
            ex => { // エラーハンドリング
                // A failed load is only logged, and the thumbnail keeps whatever sprite and
                // visibility it had.
                Debug.unityLogger.LogError("AssetBundle", ex.Message);

            }).AddTo(this);
        }

        /// <summary>
        /// クリックイベントの処理をします
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        private void SetUpInputActionClickEvent(ICommonItemThumbnailViewModel viewModel)
        {
            // クリックイベントの設定
            this._inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Where(inputActionType => inputActionType == InputActionType.Click)
                .Subscribe(_ => viewModel.OnClick())
                .AddTo(this._inputActionDisposables);
        }

        /// <summary>
        /// 長押しイベントの処理をします
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        private void SetUpInputActionLongPressEvent(ICommonItemThumbnailViewModel viewModel)
        {
            // 長押しイベントの設定
            this._inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Where(inputActionType => inputActionType == InputActionType.LongPress)
                .Subscribe(_ => viewModel.OnLongPress())
                .AddTo(this._inputActionDisposables);
        }

        /// <summary>
        /// Initialize runs for every non-null view model, replacing the input subscriptions
        /// of the previous one.
        /// </summary>
        private void Start()
        {
            // Ties the input container to this GameObject so its handlers are disposed on destroy;
            // this happens before the subscription below can run Initialize.
            this._inputActionDisposables.AddTo(this);

            // xが現在のViewModel
            this._viewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
