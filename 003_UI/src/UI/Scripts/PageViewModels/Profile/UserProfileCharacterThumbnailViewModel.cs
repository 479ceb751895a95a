/*
 * Wraps a domain character as a display-only thumbnail for the profile page. Identity, level,
 * grade, type, break-limit count and parameters are copied once in the constructor, while Element
 * is read from the character on each access. Lock, gray-out and tap-number stay at their defaults,
 * and the selection, organization and sort streams are never pushed, so the thumbnail always shows
 * one fixed state.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.PageViewModels.Profile
{
    using Character = Program.Scripts.Domains.Character.Character;
    public class UserProfileCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        private readonly Character _character;

        /// <summary>
        /// These hold false, false and 0 for the model's whole life, since nothing here assigns to
        /// them.
        /// </summary>
        private readonly IReadOnlyReactiveProperty<bool> _isLockProperty = new ReactiveProperty<bool>();
        private readonly IReadOnlyReactiveProperty<bool> _isGrayOunted = new ReactiveProperty<bool>();
        private readonly IReadOnlyReactiveProperty<int> _tapNumber = new ReactiveProperty<int>();
        private readonly Subject<bool> _isSelectedSubject = new Subject<bool>();
        private readonly Subject<bool> _inOrganizationSubject = new Subject<bool>();
        private readonly Subject<CharacterSortType> _sortTypeSubject = new Subject<CharacterSortType>();

        public UserProfileCharacterThumbnailViewModel(Character character)
        {
            _character = character;
            UniqueID = character.UniqueID.Value;
            ResourceID = character.ResourceID.Value;
            CharacterLevel = character.Strength.Level;
            Grade = character.Spec.Grade.Value;
            CharacterType = character.Spec.CharacterType;
            DoesDisplayBreakLimt = true;
            CurrentBreakLimitCount = character.Strength.Burst;
            CharacterParameters = new CharacterParametersViewModel(character, null);
        }

        public int UniqueID { get; }
        public string ResourceID { get; }
        public int CharacterLevel { get; }
        public ICharacterParametersViewModel CharacterParameters { get; }
        public bool IsGradeDisplay => true;
        public int Grade { get; }
        public CharacterType CharacterType { get; }
        public bool IsFriend => false;
        public IReadOnlyReactiveProperty<bool> IsLockProperty => _isLockProperty;
        /// <summary>
        /// A new property holding false is built on each access, so every subscriber receives false
        /// and nothing more.
        /// </summary>
        public IObservable<bool> IsNew => new BoolReactiveProperty(false);
        public bool IsTouchable => false;
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => _isGrayOunted;
        public IReadOnlyReactiveProperty<int> TapNumber => _tapNumber;
        public IObservable<bool> IsSelected => _isSelectedSubject;

        /// <summary>
        /// Left empty; together with IsTouchable being false, taps and long presses do nothing.
        /// </summary>
        public void OnClickEvent()
        {

        }
        
        public void OnLongPressEvent()
        {

        }

        public IObservable<bool> InOrganization => _inOrganizationSubject;

        public IObservable<CharacterSortType> SortOrder => _sortTypeSubject;

        /// <summary>
        /// Set to true in the constructor so the view shows CurrentBreakLimitCount, which comes
        /// from the character's Burst value.
        /// </summary>
        public bool DoesDisplayBreakLimt { get; }
        public int CurrentBreakLimitCount { get; }
        public Element Element => _character.Group.Element;
    }
}
