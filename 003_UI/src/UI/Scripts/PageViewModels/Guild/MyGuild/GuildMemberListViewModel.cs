/*
 * Holds the state of the my-guild member list: the current slide-list model, the sort type and the
 * sort order, each kept in a ReactiveProperty that the view reads through read-only wrappers. The
 * sort-settings popup is given the writable sort-type property itself, so it can change the type
 * directly. SortGuildMember replaces the current model with the sorted copy returned by that
 * model's own Sort.
 */
using System;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;
using Unit = UniRx.Unit;

namespace UI.Scripts.PageViewModels.Guild.MyGuild
{
    /// <summary>
    /// ギルドメンバー一覧 ViewModel
    /// </summary>
    public class GuildMemberListViewModel : IGuildMemberListViewModel
    {
        private ReactiveProperty<ISlideListGuildMemberViewModel>
            _slideListGuildMemberViewModel = new ReactiveProperty<ISlideListGuildMemberViewModel>();
        /// <summary>
        /// Starts at Default, and the order below starts at Ascending, before any user choice.
        /// </summary>
        private readonly ReactiveProperty<SortGuildType> _sortType
            = new ReactiveProperty<SortGuildType>(SortGuildType.Default);
        private ReactiveProperty<SortOrder> _sortOrderToggle =
            new ReactiveProperty<SortOrder>(SortOrder.Ascending);

        public GuildMemberListViewModel(ISlideListGuildMemberViewModel guildMemberList)
        {
            _slideListGuildMemberViewModel.Value = guildMemberList;
        }

        public IReadOnlyReactiveProperty<ISlideListGuildMemberViewModel> SlideListGuildMemberViewModel => _slideListGuildMemberViewModel;
        public IReadOnlyReactiveProperty<SortGuildType> SortType => _sortType;
        public IReadOnlyReactiveProperty<SortOrder> SortOrderToggle => _sortOrderToggle;
        
        public void OnClickSortButton()
        {
            var transition = PopupController.Instance.GetTransition<GuildMemberSortSettingTransition>();
            transition.SetGuildTypeObserve(_sortType);
            TransitionController.Instance.Transition(transition);
        }

        /// <summary>
        /// Only records the chosen order, and the list is reordered only when SortGuildMember is
        /// called.
        /// </summary>
        public void OnClickSortOrderToggle(SortOrder sortOrder)
        {
            _sortOrderToggle.Value = sortOrder;
        }


        public void SortGuildMember(SortGuildType sortGuildType, SortOrder sortOrder)
        {
            // Sorts the model currently held rather than the first one passed in, and assigning
            // the new object to Value notifies SlideListGuildMemberViewModel subscribers.
            var slideListViewModel = _slideListGuildMemberViewModel.Value.Sort(sortGuildType, sortOrder);
            _slideListGuildMemberViewModel.Value = slideListViewModel;
        }
    }
}
