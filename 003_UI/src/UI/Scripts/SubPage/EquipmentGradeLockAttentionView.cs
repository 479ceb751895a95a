/*
 * Shows a confirmation popup warning that the chosen equipment includes locked items, items at or
 * above a set grade, or both, with one thumbnail per flagged item. Bind builds the thumbnails,
 * queues one warning text per raised flag, shows the first one and wires the three buttons to the
 * view model. While warnings remain, each accept press plays the close animation, swaps in the
 * next queued text and reopens. The press after the queue is empty closes the popup and calls
 * OnClickAcceptButton. The close and cancel buttons call their own view-model handlers and close
 * through PopupController without the accept step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    public class EquipmentGradeLockAttentionView : Parts.Popup
    {
        private const string SUBPAGE_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        /// <summary>
        /// Passed to Instantiate as its world-space flag, so each thumbnail is placed by its local
        /// transform under its node rather than keeping its prefab's world position.
        /// </summary>
        private const bool WORLD_POSITION_STAYS = false;

        [SerializeField] [Header("はいボタン")]
        private Button _acceptButton;

        [SerializeField] [Header("いいえボタン")]
        private Button _cancelButton;

        [SerializeField] [Header("閉じるボタン")]
        private Button _closeButton;

        [SerializeField] [Header("装備のサムネイルを表示するViewのNodeのList")]
        private List<GameObject> _equipmentThumbnailViewNodeList;

        [SerializeField] [Header("共通サムネイル：装備のGameObject")]
        private CommonEquipmentThumbnail _equipmentThumbnailView;

        [SerializeField] [Header("一定以上のグレードの装備が含まれていることを注意するTextのGameObject")]
        private GameObject _gradeAttentionText;

        [SerializeField] [Header("ロックされている装備が含まれていることを注意するTextのGameObject")]
        private GameObject _lockedAttentionText;

        [SerializeField] [Header("サブページの開閉アニメーション")]
        private Animator _subPageAnimator;

        /// <summary>
        /// Hidden after each close animation and shown before each open animation, so the popup can
        /// vanish between warnings while this component stays active and keeps running the
        /// switching coroutine.
        /// </summary>
        [SerializeField] [Header("Canvas 表示を非表示にして裏で処理を動かすのに必要なため定義している")]
        private GameObject _viewCanvas;

        /// <summary>
        /// Holds the warning texts still to show, locked before grade. ShowAttentionText removes
        /// the head, so after Bind the queue holds only the warnings not yet displayed.
        /// </summary>
        private readonly Queue<GameObject> _attentionTextGameObjects = new Queue<GameObject>();

        /// <summary>
        /// True while the close/open animation to the next warning is playing.
        /// </summary>
        private bool _isSwitchingAttentionText;

        public void Bind(IEquipmentGradeLockAttentionViewModel equipmentGradeLockAttentionViewModel)
        {
            CreateThumbnail(equipmentGradeLockAttentionViewModel.CommonEquipThumbnailViewModels);

            _closeButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    equipmentGradeLockAttentionViewModel.OnClickCloseButton();
                    CloseSelf();
                })
                .AddTo(this);

            // The queue must be filled before ShowAttentionText dequeues from it. For example,
            // both flags give [locked, grade]: locked is shown at once and grade stays queued for
            // the first accept press.
            CreateAttentionTextQueue(equipmentGradeLockAttentionViewModel);
            ShowAttentionText();

            _acceptButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // Accept goes through DrawingUpdate instead of accepting directly, so each
                    // press can first step through any remaining warnings.
                    DrawingUpdate(equipmentGradeLockAttentionViewModel);
                })
                .AddTo(this);

            _cancelButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    equipmentGradeLockAttentionViewModel.OnClickCancelButton();
                    CloseSelf();
                })
                .AddTo(this);
        }

        /// <summary>
        ///     一定以上のグレードを含む、もしくはロックされた装備のサムネイルを生成する
        /// </summary>
        /// <param name="commonEquipmentThumbnailViewModelList">ICommonEquipmentThumbnailViewModelのList</param>
        private void CreateThumbnail(IEnumerable<ICommonEquipmentThumbnailViewModel> commonEquipmentThumbnailViewModelList)
        {
            // Pairs each view model with its position so it lands in the node of the same index.
            // Each view model therefore needs a node at that index in
            // _equipmentThumbnailViewNodeList.
            var zipList = commonEquipmentThumbnailViewModelList
                .Select((viewModel, index) => new
                {
                    ViewModel = viewModel,
                    Index = index
                });

            foreach (var pair in zipList)
            {
                var commonEquipmentThumbnail = Instantiate(_equipmentThumbnailView,
                    _equipmentThumbnailViewNodeList[pair.Index].transform, WORLD_POSITION_STAYS);
                commonEquipmentThumbnail.Bind(pair.ViewModel);
            }
        }

        /// <summary>
        ///     ロックされた装備もしくは一定以上のグレードの装備を含んだ状態で描画更新を行おうとしているかチェック
        /// </summary>
        /// <param name="equipmentGradeLockAttentionViewModel">左からロック、グレードでid情報を保持している</param>
        private void DrawingUpdate(IEquipmentGradeLockAttentionViewModel equipmentGradeLockAttentionViewModel)
        {
            // Empty queue means every warning has already been seen, so this press confirms;
            // otherwise the popup replays close/open with the next warning.
            // Presses made while that switch is still playing are ignored.
            if (_isSwitchingAttentionText) return;
            if (_attentionTextGameObjects.Count <= 0)
            {
                FinalizeDrowingUpdate(equipmentGradeLockAttentionViewModel);
            }
            else
            {
                // The sound is played before the coroutine dequeues, so PlayCommonSoundByCondition
                // still sees the next warning in the queue.
                PlayCommonSoundByCondition(equipmentGradeLockAttentionViewModel);
                _isSwitchingAttentionText = true;
                StartCoroutine(OpenSubPageAgain());
            }
        }

        /// <summary>
        ///     ロックされた装備もしくは一定以上のグレードの装備を含まずに描画更新を行おうとしていた場合の処理
        /// </summary>
        /// <param name="equipmentGradeLockAttentionViewModel">左からロック、グレードでid情報を保持している</param>
        private void FinalizeDrowingUpdate(IEquipmentGradeLockAttentionViewModel equipmentGradeLockAttentionViewModel)
        {
            // This is only reached with an empty queue, so the sound here is always SpecialSE13.
            // The popup close is started before the view model's accept handler runs.
            PlayCommonSoundByCondition(equipmentGradeLockAttentionViewModel);
            CloseSelf();
            equipmentGradeLockAttentionViewModel.OnClickAcceptButton();
        }

        /// <summary>
        ///     音を再生する
        ///     ロックされた、かつ一定以上のグレードの装備を含み、まだ次周の注意が残っている場合は CommonSE1 をならし
        ///     それ以外の場合は SpecialSE13 をならす
        /// </summary>
        /// <param name="equipmentGradeLockAttentionViewModel">左からロック、グレードでid情報を保持している</param>
        private void PlayCommonSoundByCondition(IEquipmentGradeLockAttentionViewModel equipmentGradeLockAttentionViewModel)
        {
            // Both flags together with a non-empty queue is the case where DrawingUpdate advances
            // from the locked warning to the grade one. With [grade] left, the first accept plays
            // CommonSE1; the final press finds the queue empty and plays SpecialSE13. With a
            // single flag the queue is already empty after Bind, so the only sound is SpecialSE13.
            if (equipmentGradeLockAttentionViewModel.IsGradeAttention &&
                equipmentGradeLockAttentionViewModel.IsLockAttention &&
                _attentionTextGameObjects.Count > 0)
                SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            else
                SoundPlayer.Instance.PlayCommonSound(CommonSoundType.SpecialSE13);
        }

        /// <summary>
        ///     一定以上のグレードもしくはロックされた装備に対応するテキストをリストに入れる
        /// </summary>
        /// <param name="equipmentGradeLockAttentionViewModel">左からロック、グレードでid情報を保持している</param>
        private void CreateAttentionTextQueue(IEquipmentGradeLockAttentionViewModel equipmentGradeLockAttentionViewModel)
        {
            if (equipmentGradeLockAttentionViewModel.IsLockAttention)
                _attentionTextGameObjects.Enqueue(_lockedAttentionText);
            if (equipmentGradeLockAttentionViewModel.IsGradeAttention) _attentionTextGameObjects.Enqueue(_gradeAttentionText);
        }

        private void ShowAttentionText()
        {
            // Both texts are hidden before the dequeued one is activated, so exactly one warning
            // is visible after each switch.
            _gradeAttentionText.SetActive(false);
            _lockedAttentionText.SetActive(false);
            _attentionTextGameObjects.Dequeue().SetActive(true);
        }

        /// <summary>
        ///     次周分をポップアップでだします
        ///     閉じるアニメーションの後に次の注意テキストを表示し、開くアニメーションを再生する
        /// </summary>
        private IEnumerator OpenSubPageAgain()
        {
            // CloseAnimation hides the canvas, so the text swap happens while nothing is visible.
            // The flag is cleared only after the reopening animation, so accept presses during the
            // whole switch are dropped.
            yield return CloseAnimation();

            ShowAttentionText();

            yield return OpenAnimation();
            _isSwitchingAttentionText = false;
        }

        private void CloseSelf()
        {
            // Runs PopupController's Close coroutine through UniRx; AddTo ties the subscription to
            // this component's lifetime.
            Observable.FromCoroutine(PopupController.Instance.Close)
                .Subscribe()
                .AddTo(this);
        }

        private IEnumerator CloseAnimation()
        {
            yield return _subPageAnimator.PlayAsync(SUBPAGE_ANIMATION_CLOSE);
            _viewCanvas.SetActive(false);
        }

        private IEnumerator OpenAnimation()
        {
            _viewCanvas.SetActive(true);
            yield return _subPageAnimator.PlayAsync(SUBPAGE_ANIMATION_OPEN);
        }

        public override IEnumerator Open()
        {
            // The object is activated first so that the open animation, which also re-enables the
            // canvas, plays on a visible popup.
            gameObject.SetActive(true);
            yield return OpenAnimation();
        }

        public override IEnumerator Close()
        {
            // CloseAnimation also hides the canvas; the whole object is deactivated only after
            // that animation finishes.
            yield return CloseAnimation();
            gameObject.SetActive(false);
        }
    }
}
