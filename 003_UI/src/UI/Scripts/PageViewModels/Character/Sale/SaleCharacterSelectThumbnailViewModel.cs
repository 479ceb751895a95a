/*
 * View model for one character thumbnail in a sale selection list, where selection is driven by an
 * external list of chosen characters. A click only pushes this character into the select observer,
 * and whoever owns that observer updates the list. The updated list comes back through the
 * selection-list observable, which feeds the gray-out, tap number and selected state. A long press
 * plays a sound and then opens either a common popup (for material characters) or the character
 * detail transition. Each reactive getter builds a new pipeline from its source observable every
 * time it is read.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Character.Sale
{
    public class SaleCharacterSelectThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        /// <summary>
        /// Selection cap. Once the chosen list holds this many characters, thumbnails not already
        /// in it turn gray.
        /// </summary>
        private const int MAXIMAM_SELECT_CHARACTER = 10;
        /// <summary>
        /// The same popup id is used both to fetch the popup transition and to listen for its
        /// button presses, so the two must match.
        /// </summary>
        private const int MATERIAL_DETAIL_POPUP_ID = 59;
        /// <summary>
        /// Puts the character name on the first line and the flavor text on the second.
        /// </summary>
        private const string MATERIAL_DETAIL_POPUP_BODY_FORMAT = "{0}\n{1}";
        Program.Scripts.Domains.Character.Character _character;

        readonly IObservable<CharacterSortFilter> _sortObservable;
        readonly IObserver<Program.Scripts.Domains.Character.Character> _selectObserver;
        readonly IObservable<List<Program.Scripts.Domains.Character.Character>> _selectCharactersObservable;

        public SaleCharacterSelectThumbnailViewModel(
            Program.Scripts.Domains.Character.Character character,
            IObserver<Program.Scripts.Domains.Character.Character> selectObserver,
            IObservable<CharacterSortFilter> sortObservable,
            IObservable<List<Program.Scripts.Domains.Character.Character>> selectCharactersObservable)
        {
            _character = character;
            _sortObservable = sortObservable;
            _selectObserver = selectObserver;
            _selectCharactersObservable = selectCharactersObservable;
        }

        public int UniqueID { get { return _character.UniqueID.Value; } }
        public string ResourceID { get { return _character.ResourceID.Value; } }
        public int CharacterLevel { get { return _character.Strength.Level; } }
        /// <summary>
        /// A new parameters view model is built on every read, with null as its second argument.
        /// </summary>
        public ICharacterParametersViewModel CharacterParameters { get { return new CharacterParametersViewModel(_character, null); } }
        public bool IsGradeDisplay { get { return true; } }
        public int Grade { get { return _character.Spec.Grade.Value; } }
        public CharacterType CharacterType { get { return _character.Group.CharacterType; } }
        public bool IsFriend { get { return false; } }
        public IReadOnlyReactiveProperty<bool> IsLockProperty { get { return _character.UserSettings.IsLock; } }
        /// <summary>
        /// Wraps the value read at access time, so it emits once and does not follow later changes.
        /// </summary>
        public IObservable<bool> IsNew { get { return Observable.Return(_character.IsNew); } }
        public bool IsTouchable { get { return true; } }
        public IReadOnlyReactiveProperty<bool> IsGrayOuted
        {
            get
            {
                // Example with a cap of 10: a list of 10 that lacks this character gives overMax
                // true and check false, so the result is true. If the list contains it, or the
                // list holds only 9, the result is false.
                var overMax = _selectCharactersObservable.Select(x => x.Count >= MAXIMAM_SELECT_CHARACTER);
                var check = _selectCharactersObservable.Select(x => x.Contains(_character));
                // CombineLatest waits until both projections have emitted, and the
                // ReactiveProperty holds its default value until then.
                return Observable.CombineLatest(check, overMax, (a, b) => !a && b).ToReactiveProperty();
            }
        }
        public IReadOnlyReactiveProperty<int> TapNumber
        {
            get
            {
                // Gives a 1-based selection order. For the list [A, B, C], C yields 3, and a
                // character not in the list yields 0.
                return _selectCharactersObservable
                    .Select(x =>
                            x.Contains(_character)
                                ? x.IndexOf(_character) + 1
                                : 0)
                    .ToReactiveProperty();
            }
        }
        public IObservable<bool> IsSelected
        {
            get
            {
                return _selectCharactersObservable.Select(x => x.Contains(_character));
            }
        }
        public void OnClickEvent()
        {
            // No local toggle happens here. Adding or removing the character is left to the
            // observer's owner, and the display changes only when the list observable emits again.
            _selectObserver.OnNext(_character);
        }

        public void OnLongPressEvent()
        {
            // Material characters get a lightweight common popup, and all other characters open
            // the full detail transition.
            if (_character.IsMaterialType)
            {
                SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
                CommonPopupTransition commonPopupTransition = PopupController.Instance.GetCommonPopupTransition(MATERIAL_DETAIL_POPUP_ID);
                // Runs on the popup's extra prefab object, which must carry a CommonUnitThumbnail
                // component.
                commonPopupTransition.Config.BindForOtherPrefab = (o) =>
                    o.GetComponent<CommonUnitThumbnail>().Bind(new MaterialCharaPopupCommonThumbnailViewModel(_character), false, true, false);
                commonPopupTransition.Config.BodyText = string.Format(MATERIAL_DETAIL_POPUP_BODY_FORMAT,
                                                                      _character.Name,
                                                                      _character.Group.Flavor.Text.Value);
                // Any button type closes the popup.
                PopupController.Instance.ObservableCommonPopupSelectButton(MATERIAL_DETAIL_POPUP_ID).Subscribe((type) =>
                    PopupController.Instance.CloseStartAsCoroutine());
            }
            else
            {
                SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
                CharacterDetailATransition transition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
                // The lock property is cast to its writable interface, so the detail screen can
                // change it. The cast throws if the underlying object is read-only.
                transition.Bind(_character.UniqueID, (IReactiveProperty<bool>)_character.UserSettings.IsLock, false);
                TransitionController.Instance.Transition(transition);
            }
        }
        public IObservable<bool> InOrganization
        {
            get
            {
                // A single-value snapshot of the organized flag at access time.
                return Observable.Return(_character.UserSettings.IsOrganzed);
            }
        }
        public IObservable<CharacterSortType> SortOrder { get { return _sortObservable.Select(x => x.SortType); } }
        public BattleStage.Scripts.Domain.BattleUnit.Element Element { get { return _character.Group.Element; } }
        /// <summary>
        /// Break-limit display is turned off for sale thumbnails, so the count below stays 0.
        /// </summary>
        public bool DoesDisplayBreakLimt { get { return false; } }
        public int CurrentBreakLimitCount { get { return 0; } }
    }
}
