/*
 * Declares a character thumbnail: identity, level and parameters, break-limit and grade values
 * each paired with a display flag, CharacterType and Element as fixed values, and lock, new,
 * gray-out, tap number, selection, organization and sort order as changing state, with click and
 * long-press handlers.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.Interfaces.Common
{
    public interface ICommonCharacterThumbnailViewModel
    {
        int UniqueID { get; }
        string ResourceID { get; }
        int CharacterLevel { get; }
        
        ICharacterParametersViewModel CharacterParameters { get; }
        
        bool DoesDisplayBreakLimt { get; }
        int CurrentBreakLimitCount { get; }

        bool IsGradeDisplay { get; }
        int Grade { get; }
        
        CharacterType CharacterType { get; }
        
        bool IsFriend { get; }
        /// <summary>
        /// IReadOnlyReactiveProperty members also hold a current Value, while the plain IObservable
        /// members only push changes.
        /// </summary>
        IReadOnlyReactiveProperty<bool> IsLockProperty { get; }
        IObservable<bool> IsNew { get; }

        bool IsTouchable { get; }
        IReadOnlyReactiveProperty<bool> IsGrayOuted { get; }

        IReadOnlyReactiveProperty<int> TapNumber { get; }
        IObservable<bool> IsSelected { get; }
        
        void OnClickEvent();
        void OnLongPressEvent();

        IObservable<bool> InOrganization { get; }

        IObservable<CharacterSortType> SortOrder { get; }


        Element Element { get; }
    }
}
