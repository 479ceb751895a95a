/*
 * Presents a support character in a shared thumbnail slot. Resource ID, level, grade and type come
 * from the wrapped character, and the friend flag comes from the constructor. Every other member
 * returns a fixed value. The thumbnail is not touchable, and its click and long-press handlers do
 * nothing.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using Program.Scripts.Domains.Character.Skill;

using UI.Scripts.UIEnum.SortFilterType.Character;

using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.PageViewModels.UnitPage
{
    public class SupportCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        private readonly Program.Scripts.Domains.Character.Character _character;
        private readonly bool _isFriend;

        public SupportCharacterThumbnailViewModel(Program.Scripts.Domains.Character.Character character, bool isFriend)
        {
            _character = character;
            _isFriend = isFriend;
        }

        public string ResourceID => _character.ResourceID.Value;
        public int CharacterLevel => _character.Strength.Level;
        public bool IsGradeDisplay => true;
        public int Grade => _character.Spec.Grade.Value;
        public CharacterType CharacterType => _character.Spec.CharacterType;
        public bool IsFriend => _isFriend;
        /// <summary>
        /// Each reactive member builds a new object on every read, holding false or 0, so separate
        /// reads never share one instance and no later change reaches a subscriber.
        /// </summary>
        public IObservable<bool> IsNew => new BoolReactiveProperty(false);
        public int UniqueID => 0;
        public ICharacterParametersViewModel CharacterParameters => null;
        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
        public IReadOnlyReactiveProperty<bool> IsLockProperty => new BoolReactiveProperty(false);
        public bool IsTouchable => false;
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
        public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);
        public IObservable<bool> IsSelected => new BoolReactiveProperty(false);
        public Element Element => Element.None;
        public void OnClickEvent()
        {
        }

        public void OnLongPressEvent()
        {
        }

        public IObservable<bool> InOrganization => new BoolReactiveProperty(false);
        /// <summary>
        /// A new Subject is created on each read and nothing here emits on it, so subscribers never
        /// receive a sort order.
        /// </summary>
        public IObservable<CharacterSortType> SortOrder => new Subject<CharacterSortType>();
    }
}
