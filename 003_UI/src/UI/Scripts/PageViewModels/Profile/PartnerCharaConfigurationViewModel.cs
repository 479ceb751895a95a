/*
 * Drives the partner-character selection screen. It lists the player's non-material characters
 * under a sort filter, tracks one tapped selection, and sends set or release requests for the
 * partner. One BehaviorSubject holds the sort filter and feeds the thumbnail list, the sort label
 * and the sort popup; each new filter rebuilds every thumbnail and clears the selection.
 * Thumbnails push taps into a shared click subject and read a shared selection subject to draw
 * their highlight. After a server call succeeds, the partner panel is replaced and the profile is
 * told to refresh through the subject passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.UserProfile;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.Parts;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UniRx;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Profile
{
    using Character = Program.Scripts.Domains.Character.Character;
    public class PartnerCharaConfigurationViewModel : IPartnerCharaConfigurationViewModel
    {
        public PartnerCharaConfigurationViewModel(CharacterDetail partnerCharacter, List<Character> characterList,
            Subject<Unit> updateProfile, IObserver<Unit> partnerCharaChanged)
        {
            _partnerCharaData = partnerCharacter;
            _updateProfile = updateProfile;
            _isOnClickButton = false;
            _partnerCharaChanged = partnerCharaChanged;
            // SetPartnerData can write to _selectData here because field initializers run before
            // the constructor body; a null partner leaves the panel empty.
            SetPartnerData(partnerCharacter);
            _characterList = characterList;
            _selectChara = new BehaviorSubject<Character>(null);
            _clickChara = new Subject<Character>();
            _sortFilterStream = new BehaviorSubject<CharacterSortFilter>(
                CharacterSortFilter.Default(CharacterSortEnums.PageType.PartnerSelect));
            // Tapping the selected character again, or passing null, clears the selection, and any
            // other character replaces it. Example: tap A and the selection is A; tap A again and
            // it is null; tap B and it is B.
            _clickChara
                .Subscribe(select =>
                {
                    if (select == null || select.Equals(_selectChara.Value))
                    {
                        _selectChara.OnNext(null);
                        return;
                    }

                    _selectChara.OnNext(select);
                });
        }

        public IObservable<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList
        {
            get
            {
                // Each subscriber gets the current filter at once from the BehaviorSubject, then a
                // fresh list on every later filter. Every emission first clears the selection,
                // because the thumbnail that was chosen is discarded and rebuilt.
                return _sortFilterStream.Select(condition =>
                {
                    _selectChara.OnNext(null);
                    // Reading CharacterList here also refreshes each character's partner flag
                    // before sorting.
                    var sortCharacterList = condition.Apply(CharacterList);
                    var withoutMaterial = sortCharacterList.Where(x => x.IsMaterialType == false);
                    // All thumbnails share the same filter, click and selection subjects, so a tap
                    // on one updates the highlight of every other.
                    var thumbnail = withoutMaterial
                        .Select(x => new PartnerCharacterThumbnailViewModel(x, _sortFilterStream, _clickChara, _selectChara))
                        .Cast<ICommonCharacterThumbnailViewModel>();
                    return thumbnail.ToList();
                });
            }
        }

        public List<Character> CharacterList
        {
            get
            {
                // Only the character whose UniqueID matches the current partner is flagged as
                // partner, and the flag is cleared on the rest. Example: partner ID 12 with
                // characters 7, 12 and 30 gives false, true, false. With no partner the lambda
                // returns early for each item, so existing flags stay as they were. The list is
                // changed in place and returned.
                _characterList.Foreach(chara =>
                {
                    if (_partnerCharaData == null)
                    {
                        return;
                    }

                    var isPartner = chara.UniqueID.Value == _partnerCharaData.Character.UniqueID.Value;
                    chara.UserSettings.SetPartner(isPartner);
                });
                return _characterList;
            }
        }

        public IObservable<ISelectPartnerDataViewModel> CharacterData
        {
            get { return _selectData; }
        }

        public IObservable<int> HaveUnit
        {
            get { return MyData.HavingData.HavingCharacterCount; }
        }

        public IObservable<string> SortName
        {
            get
            {
                return _sortFilterStream.Select(x => x.SortType.ToDisplayName());
            }
        }

        public void OnClickSortOrderToggle(UIEnum.SortOrder sortOrder)
        {
            // Builds a new filter with the chosen order and pushes it, which rebuilds the
            // thumbnails and clears the selection through CharacterThumbnailList.
            _sortFilterStream.OnNext(_sortFilterStream.Value.WithSortOrder(sortOrder,
                CharacterSortEnums.PageType.PartnerSelect));
        }

        public IReadOnlyReactiveProperty<UIEnum.SortOrder> SortOrderToggle
        {
            get
            {
                return _sortOrderToggle;
            }
        }

        public void OnClickCancelButton()
        {
            // Releases the partner held at construction. On success the release popup fires, the
            // panel is emptied and the profile refreshes.
            GameUserComponent.Instance.ReleasePartner(_partnerCharaData.Character.UniqueID.Value)
                .Subscribe(_ =>
                {
                    _releaseSuccessPopup.OnNext(Unit.Default);
                    // Recorded so that a later SetPopup call emits the success popup.
                    _isOnClickButton = true;
                    _selectData.Value = null;
                    _updateProfile.OnNext(Unit.Default);
                });
        }

        public void OnClickSetButton()
        {
            var select = _selectChara.Value;
            GameUserComponent.Instance.SetPartner(select.UniqueID.Value)
                .Subscribe(_ =>
                {
                    // The selection is captured before the request is sent, so the value shown
                    // when the server replies is the one that was sent.
                    _isOnClickButton = true;
                    _selectData.Value = new SelectPartnerDataViewModel(select);
                    _updateProfile.OnNext(Unit.Default);
                    // Null-conditional because the observer passed to the constructor may be null;
                    // in this class only a successful set notifies it.
                    _partnerCharaChanged?.OnNext(Unit.Default);
                });
        }

        public IObservable<Unit> ReleaseSuccessPopup
        {
            get { return _releaseSuccessPopup; }
        }

        public IObservable<Unit> SetSuccessPopup
        {
            get { return _setSuccessPopup; }
        }

        public IObservable<bool> IsSelect
        {
            get
            {
                // True only when a character is selected and it is not already the partner, so
                // choosing the current partner does not count as a selection.
                return _selectChara.Select(x => x != null && !x.UserSettings.IsPartner);
            }
        }

        public IObservable<bool> IsSetPartner
        {
            // Fixed at construction: it emits once whether a partner existed then, and does not
            // change after a set or release.
            get { return Observable.Return(_partnerCharaData != null); }
        }

        public void SetPopup()
        {
            // The set-success popup is emitted only after a set or release request has succeeded
            // in this instance. The flag is never cleared, so every later call also emits.
            if (!_isOnClickButton)
            {
                return;
            }

            _setSuccessPopup.OnNext(Unit.Default);
        }

        public IPlusButtonViewModel PlusButtonViewModel
        {
            get
            {
                return new CharacterPlusButtonViewModel();
            }
        }

        public IReadOnlyReactiveProperty<int> MaxCharacterFrameCount
        {
            get
            {
                // Each read builds a new read-only property that tracks the character entry of the
                // possession limit.
                return HavingData.Instance.MaxPossesion.Select(x => x.Character).ToReadOnlyReactiveProperty();
            }
        }

        public void OnClickSortButton()
        {
            // The popup receives the same filter subject, so a choice made there goes straight
            // into _sortFilterStream and rebuilds the list here.
            var transition = PopupController.Instance.GetTransition<SortFilterCharacterTransition>();
            transition.Initialize(_sortFilterStream, CharacterSortEnums.PageType.PartnerSelect);
            TransitionController.Instance.Transition(transition);
        }

        private void SetPartnerData(CharacterDetail partnerCharacter)
        {
            if (partnerCharacter == null)
            {
                _selectData.Value = null;
                return;
            }

            var chara = partnerCharacter.Character;
            _selectData.Value = new SelectPartnerDataViewModel(chara);
        }

        /// <summary>
        /// Holds the partner shown in the panel, where null means no partner. It is set at
        /// construction, set to null after a release, and replaced after a set.
        /// </summary>
        private readonly ReactiveProperty<ISelectPartnerDataViewModel> _selectData =
            new ReactiveProperty<ISelectPartnerDataViewModel>();

        private BehaviorSubject<Character> _selectChara;
        private Subject<Character> _clickChara;
        private bool _isOnClickButton;
        private readonly Subject<Unit> _releaseSuccessPopup = new Subject<Unit>();
        private readonly Subject<Unit> _setSuccessPopup = new Subject<Unit>();
        private readonly ReactiveProperty<UIEnum.SortOrder> _sortOrderToggle = new ReactiveProperty<UIEnum.SortOrder>(UIEnum.SortOrder.Descending);
        private readonly Subject<Unit> _updateProfile;
        private readonly CharacterDetail _partnerCharaData;
        /// <summary>
        /// Current sort and filter condition, starting from the partner-select default; its latest
        /// value is the base that OnClickSortOrderToggle changes.
        /// </summary>
        private readonly BehaviorSubject<CharacterSortFilter> _sortFilterStream;
        private readonly List<Character> _characterList;
        private Character _characterData;
        private readonly IObserver<Unit> _partnerCharaChanged;
    }

    /// <summary>
    /// Thumbnail for one character in the partner list. It reads display values from the character
    /// and forwards taps to the parent's click subject.
    /// </summary>
    public class PartnerCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        public PartnerCharacterThumbnailViewModel(Character character,
            IObservable<CharacterSortFilter> sortObservable, IObserver<Character> selectSubject,
            IObservable<Character> selectObservable)
        {
            _character = character;
            _selectSubject = selectSubject;
            _selectObservable = selectObservable;
            _sortObservable = sortObservable;
            _selectObservable = selectObservable;
        }

        public int UniqueID
        {
            get { return _character.UniqueID.Value; }
        }

        public string ResourceID
        {
            get { return _character.Group.ResourceID.Value; }
        }

        public int CharacterLevel
        {
            get { return _character.Strength.Level; }
        }


        public ICharacterParametersViewModel CharacterParameters
        {
            get { return new CharacterParametersViewModel(_character, null); }
        }

        public bool IsGradeDisplay
        {
            get { return true; }
        }

        public int Grade
        {
            get { return _character.Spec.Grade.Value; }
        }

        public CharacterType CharacterType
        {
            get { return _character.Spec.CharacterType; }
        }

        public bool IsFriend
        {
            get { return false; }
        }

        public IReadOnlyReactiveProperty<bool> IsLockProperty
        {
            get { return _isLockProperty; }
        }

        private readonly IReadOnlyReactiveProperty<bool> _isLockProperty = new ReactiveProperty<bool>();

        public IObservable<bool> IsNew
        {
            get
            {
                // InOrganization always emits false here, so this reduces to the character's IsNew
                // flag at the time of reading.
                return new BoolReactiveProperty(_character.IsNew)
                    .CombineLatest(InOrganization, (b1, b2) => b1 && b2 == false);
            }
        }

        public bool IsTouchable
        {
            get { return true; }
        }

        public IReadOnlyReactiveProperty<bool> IsGrayOuted
        {
            get { return _isGrayOunted; }
        }

        private readonly IReadOnlyReactiveProperty<bool> _isGrayOunted = new ReactiveProperty<bool>();

        public IReadOnlyReactiveProperty<int> TapNumber
        {
            get { return _tapNumber; }
        }

        private readonly IReadOnlyReactiveProperty<int> _tapNumber = new ReactiveProperty<int>();

        public IObservable<bool> IsSelected
        {
            get
            {
                // Compares by UniqueID, and DistinctUntilChanged passes only changes. A thumbnail
                // therefore re-renders only when its own highlight flips, not on every selection
                // change elsewhere.
                return _selectObservable
                    .Select(x => x != null && x.UniqueID.Value == _character.UniqueID.Value)
                    .DistinctUntilChanged();
            }
        }

        public IObservable<UIEnum.SortFilterType.Character.CharacterSortType> SortOrder
        {
            get
            {
                return _sortObservable.Select(x => x.SortType);
            }
        }

        public void OnClickEvent()
        {
            SoundPlayer.Instance.PlayCommonSound(UIEnum.SoundTypeCommon.CommonSE1);
            // The parent decides whether this selects or clears: tapping a character that is
            // already selected clears it.
            _selectSubject.OnNext(_character);
        }

        public void OnLongPressEvent()
        {
            var transition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
            transition.Bind(_character.UniqueID, _character.UserSettings.IsLock, false);
            TransitionController.Instance.Transition(transition);
        }

        public IObservable<bool> InOrganization
        {
            get
            {
                return Observable.Return(false);
            }
        }

        public bool DoesDisplayBreakLimt
        {
            get { return false; }
        }

        public int CurrentBreakLimitCount
        {
            get { return _character.Strength.Burst; }
        }

        public BattleStage.Scripts.Domain.BattleUnit.Element Element
        {
            get
            {
                return _character.Group.Element;
            }
        }

        private Character _character;
        private IObserver<Character> _selectSubject;
        private readonly IObservable<Character> _selectObservable;
        private IObservable<CharacterSortFilter> _sortObservable;
        private readonly Subject<PartnerCharacterThumbnailViewModel> _selectData;
    }

    /// <summary>
    /// Read-only view of a character for the partner panel; each property reads from the character
    /// when accessed, not when constructed.
    /// </summary>
    public class SelectPartnerDataViewModel : ISelectPartnerDataViewModel
    {
        private Character _character;

        public SelectPartnerDataViewModel(Character chara)
        {
            _character = chara;
        }

        public string ResourceID
        {
            get { return _character.ResourceID.Value; }
        }

        public int Grade
        {
            get { return _character.Spec.Grade.Value; }
        }

        public CharacterType CharacterType
        {
            get { return _character.Group.CharacterType; }
        }

        public string CrownName
        {
            get { return _character.Group.Flavor.Eponym.Value; }
        }

        public string Name
        {
            get { return _character.Name; }
        }
    }
}
