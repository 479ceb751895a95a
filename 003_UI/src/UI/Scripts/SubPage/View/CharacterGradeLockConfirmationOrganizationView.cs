/*
 * Shows a confirmation popup over a row of character thumbnails and walks the player through up to
 * three yes-prompts before an organization step goes ahead. Bind stores the view model in a
 * reactive property. Start watches that property, and for each non-null value Initialize builds
 * the thumbnails, wires the no and close buttons and starts the ExecuteConfirm coroutine. That
 * coroutine shows one confirm text for each true condition, waits for the yes button each time,
 * and then reports yes to the view model. Close plays the close animation, hides the object and
 * reports a close to the view model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Sound;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;

namespace UI.Scripts.SubPage.View {
    public class CharacterGradeLockConfirmationOrganizationView : Parts.Popup {
        private const string OPEN_STATE_NAME = "SubPageIndexAnimation_Open";
        private const string CLOSE_STATE_NAME = "SubPageIndexAnimation_Close";

        #region SerializeField
        [SerializeField]
        private CanvasGroup _canvasGroup;

        [SerializeField]
        private Animator _openCloseAnimation;

        [SerializeField]
        private Button _closeButton;

        [SerializeField]
        private Button _yesButton;

        [SerializeField]
        private Button _noButton;

        /// <summary>
        /// Indexed in the same order as the conditions array in ExecuteConfirm (locked, grade,
        /// party organization), because ActivateConfirmText shows the entry whose index equals the
        /// condition index.
        /// </summary>
        [SerializeField]
        private GameObject[] _confirmTexts;

        /// <summary>
        /// Parent slots for the thumbnails. Slot i receives thumbnail i, so there must be at least
        /// as many slots as thumbnail entries.
        /// </summary>
        [SerializeField]
        private List<GameObject> _characterThumbnailViewNode;

        [SerializeField]
        private GameObject _thumbnailPrefab;
        #endregion

        /// <summary>
        /// Holds the bound view model. It starts null, and Start filters null out, so nothing
        /// initializes until Bind supplies a value.
        /// </summary>
        private ReactiveProperty<ICharacterGradeLockConfirmationOrganizationViewModel> _viewModel = new ReactiveProperty<ICharacterGradeLockConfirmationOrganizationViewModel>();

        /// <summary>
        /// コンテンツの表示
        /// </summary>
        public void Bind(ICharacterGradeLockConfirmationOrganizationViewModel viewModel) {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// キャラクター一覧の下に表示したいUIを表示する
        /// </summary>
        public override IEnumerator Open() {
            // Only activates the object. ExecuteConfirm plays the open animation separately for
            // each prompt.
            gameObject.SetActive(true);
            yield break;
        }

        /// <summary>
        /// キャラクター一覧の下に表示したいUIの表示を終了する
        /// </summary>
        public override IEnumerator Close() {
            yield return CloseAnimation();
            gameObject.SetActive(false);

            // Runs only after the object is hidden, and it needs a view model to have been bound.
            _viewModel.Value.OnClickCloseButton();
        }

        private IEnumerator OpenAnimation() {
            // Alpha is zeroed before the open state plays and forced to 1 after it finishes, so
            // the popup ends fully visible whatever the animation left it at.
            _canvasGroup.alpha = 0;

            yield return _openCloseAnimation.PlayAsync(OPEN_STATE_NAME);

            _canvasGroup.alpha = 1;
        }

        private IEnumerator CloseAnimation() {
            yield return _openCloseAnimation.PlayAsync(CLOSE_STATE_NAME);
        }

        /// <summary>
        /// キャラクターのサムネイルを作成
        /// </summary>
        private void CreateCharacterThumbnail(List<Interfaces.Common.ICommonCharacterThumbnailViewModel> thumbnailParams) {

            for (int i = 0; i < thumbnailParams.Count; i++) {
                // Passing false keeps the prefab's local transform relative to the slot instead of
                // preserving its world position.
                GameObject thumbnail = Instantiate(_thumbnailPrefab, _characterThumbnailViewNode[i].transform, false);
                thumbnail.GetComponent<CommonUnitThumbnail>().Bind(thumbnailParams[i], false, true, false);
            }
        }

        private IEnumerator ExecuteConfirm(ICharacterGradeLockConfirmationOrganizationViewModel viewModel, CancellationToken cancel) {

            // Covers a subscription that is disposed before the coroutine's first step runs.
            if (cancel.IsCancellationRequested) {
                yield break;
            }

            // 確認追加をする場合は、コレクションに追加して、ループで回す
            bool[] confirmConditions = new bool[] {
                viewModel.IsLockedAttention,
                viewModel.IsGradeAttention,
                viewModel.IsPartyOrganizationAttention
            };

            // 最後のインデックスを取得する
            int lastConfirmIndex = GetLastConfirmIndex(confirmConditions);

            for (int i = 0; i < confirmConditions.Length; i++) {

                // 確認しない場合はスキップ
                if (!confirmConditions[i]) {
                    continue;
                }

                // 各テキスト表示
                ActivateConfirmText(i);

                // ポップアップを開く
                yield return OpenAnimation();

                if (cancel.IsCancellationRequested) {
                    yield break;
                }

                // 「はい」が押されたら次の確認へ
                yield return _yesButton.OnClickAsObservable()
                    .Take(1)
                    .ToYieldInstruction(cancel);

                if (cancel.IsCancellationRequested) {
                    yield break;
                }

                // ポップアップ終了アニメーションの再生
                if (lastConfirmIndex != i) {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    yield return CloseAnimation();
                }
                else {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.SpecialSE13);
                    yield return CloseAnimation();
                }
            }

            // 確認後の処理を実行
            viewModel.OnCickYesButton();
        }

        private void ActivateConfirmText(int activateIndex) {

            for (int i = 0; i < _confirmTexts.Length; i++) {
                // Exactly one text is shown at a time, and an index past the array's end hides
                // them all.
                _confirmTexts[i].gameObject.SetActive(i == activateIndex);
            }
        }

        // 最後のインデックスを取得
        // 確認条件に合致する最後のindexを返す
        private int GetLastConfirmIndex(bool[] confirmConditions) {

            // Stays -1 when no condition is true.
            int lastIndex = -1;

            for (int i = 0; i < confirmConditions.Length; i++) {
                if (confirmConditions[i]) {
                    lastIndex = i;
                }
            }

            return lastIndex;
        }

        private void Initialize(ICharacterGradeLockConfirmationOrganizationViewModel viewModel) {
            // ユニットのサムネイルを生成
            CreateCharacterThumbnail(viewModel.CharacterThumbnailList);

            // The no and close buttons follow the same pattern: notify the view model first, then
            // ask PopupController to start closing. AddTo(this) ends these subscriptions when this
            // component is destroyed.
            _noButton.OnClickAsObservable().Subscribe(_ => {
                viewModel.OnClickNoButton();
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);

            _closeButton.OnClickAsObservable().Subscribe(_ => {
                viewModel.OnClickCloseButton();
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);

            // The false argument means no value is published on each yield, only completion.
            // Disposing the subscription, which happens when this component is destroyed, cancels
            // the token that ExecuteConfirm checks.
            Observable.FromCoroutine(cancel => ExecuteConfirm(viewModel, cancel), false).Subscribe().AddTo(this);
        }

        private void Start() {
            // ReactiveProperty emits its current value on subscribe, so a Bind made before Start
            // still initializes. Each later non-null value runs Initialize again.
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }
    }
}
