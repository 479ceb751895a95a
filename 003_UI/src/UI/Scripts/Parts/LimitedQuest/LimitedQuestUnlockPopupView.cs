/*
 * Popup that asks the player to use a key item to unlock a limited quest. Start merges the close,
 * no and cancel buttons into one stream that starts closing the popup. Bind switches between the
 * unlockable and not-unlockable groups by the key item's count, titles the popup with the item
 * name, shows the item in a large list node and gives the OK action to the yes button. Open and
 * Close play the sub-page animator states as coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UI.Scripts.Route;
using Vexe.Runtime.Extensions;
using UI.Scripts.Interfaces;
using UI.Scripts.Utils;
using UI.Scripts.Interfaces.EventLimitedQuest;

namespace UI.Scripts.Parts.LimitedQuest {
    public class LimitedQuestUnlockPopupView : Popup {
        /// <summary>
        /// 閉じるボタン
        /// </summary>
        [SerializeField, Header("閉じるボタン")] private Button _closeButton;
        
        /// <summary>
        /// 挑戦可能グループ：キャンセルボタン
        /// </summary>
        [SerializeField, Header("挑戦可能グループ：キャンセルボタン")]
        private Button _cancelButton;
        /// <summary>
        /// 挑戦可能グループ：はいボタン
        /// </summary>
        [SerializeField, Header("挑戦可能グループ：はいボタン")] private ButtonView _yesButton;
        /// <summary>
        /// 挑戦可能グループ：いいえボタン
        /// </summary>
        [SerializeField, Header("挑戦可能グループ：いいえボタン")] private Button _noButton;

        /// <summary>
        /// クエスト開放アイテムのビューコンポーネント
        /// </summary>
        [SerializeField, Header("クエスト開放アイテムのビューコンポーネント")]
        private NodeFactory _keyItemNodeFactory;
        /// <summary>
        /// タイトルテキスト
        /// </summary>
        [SerializeField, Header("タイトルテキスト")] private Text _title;
        /// <summary>
        /// 開放可能状態のノードグループ
        /// </summary>
        [SerializeField, Header("開放可能状態のノードグループ")] private GameObject _unlockableGroupNode;
        /// <summary>
        /// 開放不可能状態のノードグループ
        /// </summary>
        [SerializeField, Header("開放不可能状態のノードグループ")] private GameObject _notUnlockableGroupNode;

        /// <summary>
        /// ポップアップのアニメーションコンポーネント
        /// </summary>
        [SerializeField, Header("ポップアップのアニメーションコンポーネント")] private Animator _animator;

        #region 定数
        /// <summary>
        /// The key item's name is inserted at {0}, giving a title that reads as the use of that
        /// item.
        /// </summary>
        private const string TITLE_FORMAT = "{0}の使用";
        private const string SUBPAGE_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        #endregion

        /// <summary>
        /// Each coroutine yields on the animator playing the named open or close state, so whoever
        /// runs it waits on that animation.
        /// </summary>
        public override IEnumerator Open() { yield return _animator.PlayAsync(SUBPAGE_ANIMATION_OPEN); }
        public override IEnumerator Close() { yield return _animator.PlayAsync(SUBPAGE_ANIMATION_CLOSE); }

        void Start() {
            // All three dismiss buttons close the popup the same way; stream errors are logged,
            // and AddTo ends the subscription when this object is destroyed.
            Observable.Merge(
                    _closeButton.OnClickAsObservable(),
                    _noButton.OnClickAsObservable(),
                    _cancelButton.OnClickAsObservable())
                .Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine(), Debug.LogException)
                .AddTo(this);
        }

        public void Bind(ILimitedQuestUnlockPopupViewModel viewModel) {
            // The two groups exclude each other: a count of zero shows only the not-unlockable
            // group, and any other count, negative included, shows only the unlockable group.
            _unlockableGroupNode.SetActive(viewModel.KeyItem.ItemCount != 0);
            _notUnlockableGroupNode.SetActive(viewModel.KeyItem.ItemCount == 0);
            _title.text = string.Format(TITLE_FORMAT, viewModel.KeyItem.Name);
            _keyItemNodeFactory.Instance
                .GetComponent<ItemListNodeLargeView>()
                .Bind(viewModel.KeyItem, false);
            // Only the yes button is bound to the view model; the other buttons were wired once in
            // Start.
            _yesButton.Bind(viewModel.OkButton);
        }
    }
}
