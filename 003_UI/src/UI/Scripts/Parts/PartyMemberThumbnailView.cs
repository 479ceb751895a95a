/*
 * Draws one party member thumbnail from an IPartyMemberThumbnailViewModel and exposes its click
 * and long-press input. When there is no character, Bind blanks the slot. Otherwise it loads the
 * portrait, grade, type and lock sprites and fills in the name and level. The lock icon is shown
 * only for owned characters and follows the character's IsLock property while the view lives.
 */
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// パーティキャラクターのサムネイルを提供する
    /// </summary>
    public class PartyMemberThumbnailView : MonoBehaviour
    {
        [SerializeField] private Image _characterImage = null;
        [SerializeField] private Text _characterName = null;
        [SerializeField] private Text _characterLevel = null;
        [SerializeField] private Image _gradeMediumImage = null;
        [SerializeField] private Image _lockIcon = null;
        [SerializeField] private Image _characterTypeIcon = null;
        /// <summary>
        /// Source of input events; both public observables filter this same trigger by action type.
        /// </summary>
        [SerializeField] private InputActionEventTrigger _eventTrigger;

        public void Bind(IPartyMemberThumbnailViewModel viewModel)
        {
            // With no character, every child is hidden and then only the character image is turned
            // back on, with a fully transparent color, leaving an empty but active slot.
            if (viewModel.CharacterModel == null)
            {
                gameObject.GetChildren().Foreach(x => x.gameObject.SetActive(false));
                _characterImage.color = new Color(0, 0, 0, 0);
                _characterImage.gameObject.SetActive(true);
                return;
            }
            LoadImage(viewModel);
            _characterName.text = viewModel.CharacterName;
            _characterLevel.text = viewModel.CharacterLevel.ToString();
            // Sets the lock icon for the current state; the subscription below keeps it in step
            // when IsLock changes.
            SetCharacterLockIcon(viewModel);

            viewModel.CharacterModel.UserSettings.IsLock.Subscribe(isLock =>
            {
                // Characters the player does not own never get a lock icon. The shown value is
                // read from IsLocked rather than taken from the emitted one.
                if (!viewModel.IsOwn) return;
                _lockIcon.gameObject.SetActive(viewModel.IsLocked);
            }).AddTo(this);
        }

        /// <summary>
        /// 画像の読み込み
        /// </summary>
        /// <param name="viewModel"> viewModel </param>
        private void LoadImage(IPartyMemberThumbnailViewModel viewModel)
        {
            // Each load shows its image only once the sprite arrives. The lock icon only gets its
            // sprite here, because its visibility is decided by the lock logic.
            OrganizationCharacterLoader.Load(viewModel.ResourceID).Subscribe(sprite =>
            {
                _characterImage.sprite = sprite;
                _characterImage.gameObject.SetActive(true);
            }).AddTo(this);

            CommonGradeImageLoader.LoadGradeIconWithoutBG(viewModel.CharacterGrade).Subscribe(sprite =>
            {
                _gradeMediumImage.sprite = sprite;
                _gradeMediumImage.gameObject.SetActive(true);
            }).AddTo(this);

            CommonIconLoader.LoadUnitTypeIconImage(viewModel.CharacterType).Subscribe(sprite =>
            {
                _characterTypeIcon.sprite = sprite;
                _characterTypeIcon.gameObject.SetActive(true);
            }).AddTo(this);

            CommonIconLoader.LoadLockIcon().Subscribe(sprite =>
            {
                _lockIcon.sprite = sprite;
            }).AddTo(this);
        }

        /// <summary>
        /// キャラクターのロックアイコン表示設定処理
        /// </summary>
        /// <param name="viewModel"> viewModel </param>
        private void SetCharacterLockIcon(IPartyMemberThumbnailViewModel viewModel)
        {
            if (!viewModel.IsOwn) return;
            _lockIcon.gameObject.SetActive(viewModel.IsLocked);
        }

        public IObservable<InputActionType> OnClickObservable()
        {
            // Each call makes a new filtered stream from the trigger, so clicks and long presses
            // can be subscribed to separately.
            return _eventTrigger.OnInputActionAsObservable(10).Where(inputActionType => inputActionType == InputActionType.Click);
        }

        public IObservable<InputActionType> OnLongPressObservable()
        {
            return _eventTrigger.OnInputActionAsObservable(10).Where(inputActionType => inputActionType == InputActionType.LongPress);
        }
    }
}
