/*
 * Fills one Unity character plate with a name, four stat values, a thumbnail, a selection frame
 * with a remove image, and a leader or sub-member badge. Bind first drops any earlier
 * subscriptions, then writes the static text, wires click and long-press input to the view model,
 * and follows IsSelected. Those per-bind subscriptions live in _disposables and end on Unbind or
 * OnDestroy. Icon loads are tied to the component with AddTo(this), so Unbind does not cancel
 * them.
 */
using System;
using DG.Tweening;
using Program.Scripts;
using Program.Scripts.Extensions;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Character.Common;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Random = System.Random;

namespace UI.Scripts.Parts
{
    public class CommonThumbnailCharacterStatusView : MonoBehaviour
    {
        private const string LEADER_ICON_ID = "Othe0027";
        private const string SUB_MEMBER_ICON_ID = "Othe0028";
        /// <summary>
        /// Compared with the view model's CompositionOrder: 1 shows the leader badge and 6 shows
        /// the sub-member badge.
        /// </summary>
        private const int LEADER_COMPOSITION_ORDER = 1;
        private const int SUB_MEMBER_COMPOSITION_ORDER = 6;
        // オブジェクト
        [SerializeField] private Text _nameTextView;
        [SerializeField] private Text _hpTextView;
        [SerializeField] private Text _attackTextView;
        [SerializeField] private Text _defenceTextView;
        [SerializeField] private Text _agilityTextView;

        [SerializeField] private Image _leaderIcon;
        [SerializeField] private Image _subMemberIcon;

        [SerializeField] private Image _removePartyImageView;

        [SerializeField] private Image _selectedFrame;
        [SerializeField] private NodeFactory _characterThumbnailViewNode;


        // インプット
        [SerializeField] private InputActionEventTrigger _inputActionEventTrigger;
        /// <summary>
        /// Holds the input and IsSelected subscriptions from the latest Bind. It is null before the
        /// first Bind and after Unbind.
        /// </summary>
        private CompositeDisposable _disposables;

        /// <summary>
        /// Can be called any number of times: the null-conditional Dispose and the reset to null
        /// make repeat calls do nothing.
        /// </summary>
        public void Unbind()
        {
            _disposables?.Dispose();
            _disposables = null;
        }

        public void Bind(ICommonThumbnailCharacterStatusViewModel commonThumbnailCharacterStatusViewModel)
        {
            // Rebinding the same plate to another view model would otherwise leave the old click
            // and selection handlers active beside the new ones.
            Unbind();
            _disposables = new CompositeDisposable();

            // Each Bind starts another load. Because it is tied to this component, the load keeps
            // running after Unbind.
            CommonIconLoader.LoadRemoveIconImage()
                .Subscribe(sprite => { _removePartyImageView.sprite = sprite; }).AddTo(this); 

            _nameTextView.text = commonThumbnailCharacterStatusViewModel.Name;
            SetCharacterParametarView(commonThumbnailCharacterStatusViewModel.CharacterParametersViewModel);
            InitializationActionEvent(commonThumbnailCharacterStatusViewModel);
            CreateCharacterThumbnail(commonThumbnailCharacterStatusViewModel.CharacterThumbnailViewModel);
            // The frame and the remove image are always shown or hidden together.
            commonThumbnailCharacterStatusViewModel.IsSelected
                .Subscribe((isSelected) =>
                {
                    _removePartyImageView.enabled = isSelected;
                    _selectedFrame.enabled = isSelected;
                }).AddTo(_disposables);

            if (commonThumbnailCharacterStatusViewModel.IsDisplayNumber)
            {
                // Only this path forwards ConfirmPage = true to the thumbnail's Bind.
                CreateCharacterThumbnail(commonThumbnailCharacterStatusViewModel.CharacterThumbnailViewModel, true, true);
            }
            else
            {
                CreateCharacterThumbnail(commonThumbnailCharacterStatusViewModel.CharacterThumbnailViewModel);
            }

            //リーダー・サブメンバーのアイコンをセット
            InitializationLeaderSubMemberIcon(commonThumbnailCharacterStatusViewModel);
        }

        private void InitializationLeaderSubMemberIcon(ICommonThumbnailCharacterStatusViewModel commonThumbnailCharacterStatusViewModel)
        {
            // For example, a value of 1 shows the leader badge, 6 shows the sub-member badge, and
            // 3 leaves both badges hidden.
            var deckIndex = commonThumbnailCharacterStatusViewModel.CompositionOrder.Value.ToInt();

            // Both badges are hidden first so a reused plate drops its old badge. A badge appears
            // only once its sprite has loaded.
            _leaderIcon.gameObject.SetActive(false);
            _subMemberIcon.gameObject.SetActive(false);

            if (deckIndex == LEADER_COMPOSITION_ORDER)
            {
                CommonIconLoader.LoadOtherIconImage(LEADER_ICON_ID).Subscribe(sprite =>
                {
                    _leaderIcon.sprite = sprite;
                    _leaderIcon.gameObject.SetActive(true);
                }).AddTo(this);
            }
            
            if (deckIndex == SUB_MEMBER_COMPOSITION_ORDER)
            {
                CommonIconLoader.LoadOtherIconImage(SUB_MEMBER_ICON_ID).Subscribe(sprite =>
                {
                    _subMemberIcon.sprite = sprite;
                    _subMemberIcon.gameObject.SetActive(true);
                }).AddTo(this);
            }
        }

        private void InitializationActionEvent(ICommonThumbnailCharacterStatusViewModel commonThumbnailCharacterStatusViewModel)
        {
            // Both subscriptions request the same Click|LongPress stream and match the type
            // exactly, so a click goes only to OnClickPlate and a long press only to
            // OnLongPressPlate.
            _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click | InputActionType.LongPress)
                .Where(inputActionType => inputActionType == InputActionType.Click)
                .Subscribe(_ => { commonThumbnailCharacterStatusViewModel.OnClickPlate(); })
                .AddTo(_disposables);

            _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click | InputActionType.LongPress)
                .Where(inputActionType => inputActionType == InputActionType.LongPress)
                .Subscribe(_ => { commonThumbnailCharacterStatusViewModel.OnLongPressPlate(); })
                .AddTo(_disposables);
        }

        private void SetCharacterParametarView(ICharacterParametersViewModel characterParametersViewModel)
        {
            // Each value is shown with its plain ToString form, with no formatting or clamping.
            _hpTextView.text = characterParametersViewModel.Hp.ToString();
            _attackTextView.text = characterParametersViewModel.Attack.ToString();
            _defenceTextView.text = characterParametersViewModel.Defense.ToString();
            _agilityTextView.text = characterParametersViewModel.Agility.ToString();
        }

        private void CreateCharacterThumbnail(ICommonCharacterThumbnailViewModel characterThumbnailParam, bool ConfirmPage = false, bool isResultPage = false)
        {
            // Takes the CommonUnitThumbnail from the factory's instance on every call. The last
            // two Bind arguments are always true and false.
            var characterThumbnailView = _characterThumbnailViewNode.Instance.GetComponent<CommonUnitThumbnail>();
            characterThumbnailView.Bind(characterThumbnailParam, ConfirmPage, true, false);
        }

        /// <summary>
        /// Ends the per-bind subscriptions when the object is destroyed. The AddTo(this) icon loads
        /// end through their own tie to this component.
        /// </summary>
        private void OnDestroy()
        {
            Unbind();
        }
    }
}
