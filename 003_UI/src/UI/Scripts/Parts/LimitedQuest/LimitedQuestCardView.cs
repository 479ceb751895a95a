/*
 * Fills a limited-quest card from its view model. The base quest card is bound first. The
 * unlockable overlay is then shown or hidden by the key item's visibility and given that key item,
 * and the optional locked overlay follows the view model's flag. The background image is loaded
 * through the limited-quest card image loader.
 */
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.Page;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts.LimitedQuest {
    public class LimitedQuestCardView : QuestCardView {
        /// <summary>
        /// 開放不可状態のオーバーレイ
        /// </summary>
        [SerializeField, Header("開放不可状態のオーバーレイ")]
        private GameObject _lockedOverlay;

        /// <summary>
        /// 開放可能状態のオーバーレイ
        /// </summary>
        [SerializeField, Header("開放可能状態のオーバーレイ")]
        private GameObject _unlockableOverlay;

        /// <summary>
        /// 開放可能状態のオーバーレイのノードファクトリー
        /// </summary>
        [SerializeField, Header("開放可能状態のオーバーレイのノードファクトリー")]
        private NodeFactory _unlockableOverlayNodeFactory;

        /// <summary>
        /// バックグラウンド画像のビューコンポーネント
        /// </summary>
        [SerializeField, Header("バックグラウンド画像のビューコンポーネント")]
        private ImageView _background;

        /// <summary>
        /// ビューモデルを紐付ける
        /// </summary>
        /// <param name="viewModel"></param>
        public void Bind(ILimitedQuestCardViewModel viewModel) {
            base.Bind(viewModel);
            _unlockableOverlay.SetActive(viewModel.KeyItem.IsVisible);
            // The overlay's child view comes from the node factory's instance, so the key item is
            // bound even when the overlay itself is hidden.
            _unlockableOverlayNodeFactory.Instance
                .GetComponent<LimitedQuestCardUnlockableOverlayView>()
                .Bind(viewModel.KeyItem);
            // The locked overlay may be left unassigned; then the locked state is simply not
            // shown.
            if (_lockedOverlay != null) {
                _lockedOverlay.SetActive(viewModel.LockedOverlayEnabled);
            }
            _background.Bind(viewModel.Background, LimitedQuestResourceLoader.LoadQuestCardImage);
        }
    }
}
