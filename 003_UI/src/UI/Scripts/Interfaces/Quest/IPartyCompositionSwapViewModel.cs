/*
 * Party swap list: a stream of character thumbnail lists, with the owned count and current sort
 * name as read-only reactive values. Handlers cover the sort order toggle, the sort button and
 * close.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface IPartyCompositionSwapViewModel
    {
        IObservable<List<ICommonThumbnailCharacterStatusViewModel>> CharacterThumbnailList { get; }
        IReadOnlyReactiveProperty<int> HavingCharacterCount { get; }
        IReadOnlyReactiveProperty<string> SortName { get; }

        void OnClickSortOrderToggle(SortOrder sortOrder);
        void OnClickSortButton();
        void OnClickCloseButton();
    }
}
