/*
 * Fills and runs the gacha result popup. Bind places one thumbnail prefab into the matching slot
 * for each result view model. When the results include new episodes, it also opens the episode
 * popup. Bind then wires the back and retry buttons and shows the particle render texture. Start
 * wires the close button, and OnDestroy releases the render texture that Bind set up. The close
 * and back buttons both close all popups, while the episode popup's answer chooses between opening
 * the episode and closing just that popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.Gacha;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UI.Scripts.Utils.RenderTextureNode;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage.Gacha
{
    public class GachaResultView : Parts.Popup
    {
        const string POPUP_ANIMATION_OPEN = "PopupAnimation_Open";
        const string POPUP_ANIMATION_CLOSE = "PopupAnimation_Close";

        [SerializeField]
        [Header("アニメーション")]
        Animator _popupAnimation;

        [SerializeField]
        [Header("閉じるボタン")]
        Button _closeButton;

        [SerializeField]
        [Header("ガチャ結果サムネイル表示Node")]
        List<GameObject> _gachaResultThumbnailPartsNode;

        [SerializeField]
        [Header("ガチャ結果サムネイルのPrefab")]
        GameObject _gachaResultThumbnail;

        [SerializeField]
        [Header("キャラサムネイルのPrefab")]
        GameObject _thumbnailChara;

        [SerializeField]
        [Header("装備サムネイルのPrefab")]
        GameObject _thumbnailEquip;

        [SerializeField]
        [Header("アイテムサムネイルのPrefab")]
        GameObject _thumbnailItem;

        [SerializeField]
        [Header("パーティクルのGameObject")]
        GameObject _particleGameObject;

        [SerializeField]
        [Header("パーティクルを描画するRenderTexture")]
        RawImage _particleRenderTexture;

        [SerializeField]
        [Header("もう一度ボタン")]
        Button _retryButton;

        [SerializeField]
        [Header("もどるボタン")]
        Button _pageBackButton;

        IDisposable _retryButtonDisposable;
        /// <summary>
        /// The same common popup ID both opens the episode popup and identifies the popup whose
        /// button choice is observed, so the two calls must stay in step.
        /// </summary>
        private const int POPUP_RELEASE_CHARECTER_EPISODE = 308;

        public void Bind(Interfaces.Gacha.IGachaResultViewModel viewModel)
        {
            viewModel.GachaResultThumbnailIndicationViewModels.ForEach(thumbnailViewModel =>
            {
                // The thumbnail at position i goes into slot i, so the slot list needs at least as
                // many entries as there are thumbnails, or the indexer throws
                // ArgumentOutOfRangeException.
                var node = _gachaResultThumbnailPartsNode[viewModel.GachaResultThumbnailIndicationViewModels.IndexOf(thumbnailViewModel)];

                var thumbnailObject = Instantiate(_gachaResultThumbnail, node.transform, false);
                // サムネ捲り画面表示 ここから
                var thumbnailIndicationView = thumbnailObject.GetComponent<GachaResultThumbnailIndicationView>();
                thumbnailIndicationView.Bind(thumbnailViewModel);
            });
            // The selection subscription is made right after the popup is requested, and only when
            // at least one new episode exists.
            if(viewModel.ReceivedGachaResultList.NewEpisodes.Count > 0)
            {
                PopupController.Instance.GetCommonPopupTransition(POPUP_RELEASE_CHARECTER_EPISODE);
                SetEpisodePopupButton(viewModel);
            }

            OnClickPageBackButton().Subscribe(_ =>
            {
                PopupController.Instance.CloseAllStartAsCoroutine();
            }).AddTo(this);
            
            // Disposing the earlier retry subscription means a second Bind replaces the retry
            // handler instead of stacking another one.
            if(_retryButtonDisposable != null)
                _retryButtonDisposable.Dispose();
            
            _retryButtonDisposable = _retryButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickRetryButton();
            }).AddTo(this);
            

            _retryButton.interactable = viewModel.RetryButtonEnable;

            // The texture comes from RenderTextureNode for the particle object's transform. The
            // image is shown only after the texture is assigned.
            _particleRenderTexture.texture = RenderTextureNode.SetRenderTexture(_particleGameObject.transform);
            _particleRenderTexture.gameObject.SetActive(true);
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            // Unlike the confirmation view, Close here only plays the animation and leaves the
            // object active.
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
        }

        void SetEpisodePopupButton(Interfaces.Gacha.IGachaResultViewModel viewModel)
        {
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_RELEASE_CHARECTER_EPISODE)
                .Subscribe(selectType =>
                {
                    // Button2 runs the episode action and then closes every popup; any other
                    // choice closes only the current popup.
                    if(selectType == SelectType.Button2)
                    {
                        viewModel.OnClickEpisode();
                        PopupController.Instance.CloseAllStartAsCoroutine();
                    }
                    else
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }
                }
            );
        }

        public void PlayGachaResultOpenJingle()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.GachaResultOpen);
        }

        UniRx.IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        UniRx.IObservable<Unit> OnClickPageBackButton()
        {
            return _pageBackButton.OnClickAsObservable();
        }

        void Start()
        {
            OnClickCloseButton().Subscribe(_ =>
            {
                PopupController.Instance.CloseAllStartAsCoroutine();
            }).AddTo(this);
        }

        void OnDestroy()
        {
            RenderTextureNode.RemoveRenderTexture();
        }
    }
}
