/*
 * Shows the character library list and its sort controls, and forwards sort and close input to the
 * view model. Bind wires everything once, and AddTo ties each subscription to the popup so it ends
 * when the popup is destroyed. Open and Close play the popup's animation and let the caller's
 * coroutine wait for it.
 */
using System.Collections;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.Parts.Library;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Library
{
    /// <summary>
    /// The character library: the list of characters, sorted by the chosen key in the chosen order.
    /// </summary>
    public class CharacterLibraryView : Parts.Popup
    {
        /// <summary>
        /// Animator state names passed to PlayAsync; they must match the states in the popup's
        /// Animator.
        /// </summary>
        private const string POPUP_ANIMATION_OPEN = "CharacterLibrary_Open";
        private const string POPUP_ANIMATION_CLOSE = "CharacterLibrary_Close";

        [SerializeField] private Animator _popupAnimation;
        [SerializeField] private SlideListCharacterLibraryView _slideList;
        [SerializeField] private Button _sortButton;
        [SerializeField] private Text _sortNameText;
        [SerializeField] private Toggle _sortOrderToggle;
        [SerializeField] private Button _closeButton;

        /// <summary>
        /// The toggle's observable sends its current value on subscribe, and Skip(1) drops it, so
        /// binding alone does not ask the view model to sort again.
        /// </summary>
        public void Bind(ICharacterLibraryViewModel viewModel)
        {
            viewModel.CharacterListAsObservable.Subscribe(_slideList.Bind).AddTo(this);
            viewModel.SortName.Subscribe(sortName => _sortNameText.text = sortName).AddTo(this);
            _sortButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickSortButton()).AddTo(this);
            // The toggle on means ascending.
            _sortOrderToggle.OnValueChangedAsObservable()
                .Skip(1)
                .Subscribe(isOn => viewModel.OnClickSortOrderToggle(isOn ? SortOrder.Ascending : SortOrder.Descending))
                .AddTo(this);
            _closeButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickCloseButton()).AddTo(this);
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
        }
    }
}
