/*
 * Builds the character list page's view data from the owned characters, their equipment and one
 * shared sort/filter condition held in a BehaviorSubject. The constructor first flags each
 * character as organized or not by scanning every party slot. After that, each condition pushed
 * into the subject, whether from the order toggle or from the sort popup that receives the same
 * subject, re-runs the filter and ordering and emits a fresh list of thumbnail view models.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.Parts;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Character
{
    public sealed class CharacterListViewModel : ICharacterListViewModel
    {
        
        /// <summary>
        /// The list passed in is kept by reference, not copied, and the constructor changes the
        /// user settings of the characters in it.
        /// </summary>
        private readonly List<Program.Scripts.Domains.Character.Character> _characterList;
        private readonly Equipments _equipments;
        
        // 現在ソートしている条件
        private readonly BehaviorSubject<CharacterSortFilter> _sortFilterStream;

        public CharacterListViewModel(List<Program.Scripts.Domains.Character.Character> characterList,List<Program.Scripts.Domains.Party.Party> partyList,Equipments equipments)
        {
            _characterList = characterList;
            _characterList.ForEach(chara =>
            {
                // A character counts as organized if its UniqueID appears in any slot of any
                // party. Empty slots are null and are skipped. With no parties, every character is
                // flagged false.
                bool isOrganzed = partyList
                    .SelectMany(x => x.PartyMap.Values)
                    .Where(x => x != null)
                    .Where(x => x.Character.UniqueID.Equals(chara.UniqueID)).Any();
                chara.UserSettings.SetOrganzed(isOrganzed);
            });
            _equipments = equipments;
            // Starts from the default unit-list condition, so subscribers get a list at once,
            // before any sort or filter input.
            _sortFilterStream = new BehaviorSubject<CharacterSortFilter>(CharacterSortFilter.Default(CharacterSortEnums.PageType.UnitList));
        }
        
        // 加工されたCharacterThumbnailViewModelのリスト
        public IObservable<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList =>
            _sortFilterStream.Select(condition =>
            {
                // 絞り込み
                var list = condition.Apply(_characterList);

                // Sorts on !IsMaterialType, and false orders before true, so ascending puts
                // material characters first and descending puts them last. OrderBy is stable, so
                // the order Apply returned is kept within each group.
                IOrderedEnumerable<Program.Scripts.Domains.Character.Character> newList;
                if (condition.SortOrder == UIEnum.SortOrder.Ascending)
                {
                    newList = list.OrderBy(x => !(x.IsMaterialType));
                }
                else
                {
                    newList = list.OrderByDescending(x => !(x.IsMaterialType));
                }
                return newList;
            }).Select(sortedList =>
            {
                // Each thumbnail gets the same subject, so all of them see the page's current
                // condition.
                return sortedList.Select(character => new CharacterListThumbnailViewModel(character, _equipments, _sortFilterStream)).Cast<ICommonCharacterThumbnailViewModel>().ToList();
            });

        // ソート名
        public IObservable<string> SortName => _sortFilterStream.Select(x => x.SortType.ToDisplayName());

        // 所持キャラ数のストリーム
        public IObservable<int> HavingCharacterCount => HavingData.Instance.HavingCharacterCount;

        // 最大キャラ数のストリーム
        public IObservable<int> MaxCharacterCount => HavingData.Instance.MaxPossesion.Select(x => x.Character);

        /// <summary>
        /// Each read creates a new instance.
        /// </summary>
        public IPlusButtonViewModel PlusButtonViewModel => new CharacterPlusButtonViewModel();

        public ICategoryPlateViewModel CategoryPlateViewModel => new CategoryPlateViewModel("キャラリスト");

        // ソートボタン
        public void OnClickSortButton()
        {
            // Initialize must run before Transition. The popup gets this same subject, so a
            // condition it pushes updates this page's streams.
            var transition =PopupController.Instance.GetTransition<SortFilterCharacterTransition>();
            transition.Initialize(_sortFilterStream,CharacterSortEnums.PageType.UnitList);
            TransitionController.Instance.Transition(transition);
        }

        // 強化ボタン
        public void OnClickEnchanceButton()
        {
        }

        // 進化ボタン
        public void OnClickEvolutionButton()
        {
        }

        // 限界突破ボタン
        public void OnBreakLimitButton()
        {
        }

        public void OnClickSortOrderToggle(SortOrder order)
        {
            // Keeps the current filters and changes only the order. The pushed value makes the
            // thumbnail list and the sort name emit again.
            _sortFilterStream.OnNext(_sortFilterStream.Value.WithSortOrder(order, CharacterSortEnums.PageType.UnitList));
        }
    }
}
