/*
 * Drives the sub-master change page: it loads the saved friend sort setting, and whenever that
 * setting or the order toggle changes, it sorts the guild members and publishes a freshly built
 * card list through GuildMemberList. The sort button opens a sort popup handed the same
 * FriendSortFlag, so choices made there flow back through its SortType stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.PageTransitions;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildMembers.SortFilter;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using SortOrder = UI.Scripts.UIEnum.SortOrder;

namespace UI.Scripts.PageViewModels.Guild.SubMasterChange
{
    /// <summary>
    /// サブマスター変更ビューモデル
    /// </summary>
    public class SubMasterChangeViewModel : ISubMasterChangeViewModel
    {
        private IGuildMembers _guildMembers;
        /// <summary>
        /// Saved friend sort setting, shared with the sort popup and loaded once at construction.
        /// </summary>
        private FriendSortFlag _sortedFlag;

        private readonly ISubject<FriendSortType> _friendSortTypeSubject = new Subject<FriendSortType>();
        /// <summary>
        /// Starts with the list passed in and is replaced wholesale on every re-sort.
        /// </summary>
        private IReactiveProperty<ISlideListGuildAndGuildMemberViewModel> _guildMemberList = new ReactiveProperty<ISlideListGuildAndGuildMemberViewModel>();
        /// <summary>
        /// Last order chosen with the toggle; sort-type changes reuse it.
        /// </summary>
        private readonly ReactiveProperty<SortOrder> _sortOrderToggle = new();
        private readonly ReactiveProperty<FriendSortType> _sortType = new();

        public SubMasterChangeViewModel(ISlideListGuildAndGuildMemberViewModel guildMemberList, IGuildMembers guildMembers)
        {
            _guildMembers = guildMembers;
            _guildMemberList.Value = guildMemberList;

            _sortedFlag = new FriendSortFlag();
            _sortedFlag.Load();

            _sortedFlag.SortType.Subscribe(sortType =>
            {
                // The type is stored first so that a later order toggle re-sorts with it.
                _sortType.Value = sortType;
                SortList(sortType, _sortOrderToggle.Value);
            });
        }

        public IReadOnlyReactiveProperty<ISlideListGuildAndGuildMemberViewModel> GuildMemberList => _guildMemberList;

        private IObservable<FriendSortType> FriendSortTypeSubject => _friendSortTypeSubject;

        public IReadOnlyReactiveProperty<FriendSortType> SortType => _sortType;

        public int MemberCount => _guildMembers.Count;

        public bool ExsistDisplayMember => _guildMembers.Count > 0;

        /// <summary>
        /// Each call builds new card view models for all members in sorted order and assigns a new
        /// slide-list model wrapping them, so subscribers to GuildMemberList see the rebuilt list.
        /// </summary>
        private void SortList(FriendSortType sortType, SortOrder sortOrder)
        {
            SortType toSortType = GetSortType(sortType);

            List<ISubMasterChangeCardViewModel> viewModels = _guildMembers.Sort(toSortType, sortOrder)
                .Select(guildMember => new SubMasterChangeCardViewModel(guildMember, _guildMembers) as ISubMasterChangeCardViewModel)
                .ToList();

            var changeViewModel = new SlideListGuildAndGuildMemberViewModel(viewModels);
            _guildMemberList.Value = changeViewModel;
        }

        /// <summary>
        /// ソートタイプをFriendSortTypeからGuildMembers.SortFilter.SortTypeに変換
        /// </summary>
        /// <param name="sortType"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        private SortType GetSortType(FriendSortType sortType)
        {
            // Maps the friend sort choices to member sort types: registration order becomes
            // Default, last login becomes LastLogin and player rank becomes Rank.
            switch (sortType)
            {
                case FriendSortType.FriendRegister:
                    return Program.Scripts.Domains.Guild.GuildMembers.SortFilter.SortType.Default;
                case FriendSortType.LastLogin:
                    return Program.Scripts.Domains.Guild.GuildMembers.SortFilter.SortType.LastLogin;
                case FriendSortType.PlayerRank:
                    return Program.Scripts.Domains.Guild.GuildMembers.SortFilter.SortType.Rank;
                default:
                    // Any other friend sort type throws, with the type's display name passed as
                    // the parameter name.
                    throw new ArgumentOutOfRangeException(sortType.ToDisplayName(), sortType, null);
            }
        }

        public void OnClickSortButton()
        {
            JoinRequestListAndScoutListSortSettingTransition sortTransition = PopupController.Instance.GetTransition<JoinRequestListAndScoutListSortSettingTransition>();
            // Hands over the same flag instance, so a choice in the popup reaches the subscription
            // made in the constructor.
            sortTransition.SetFriendSortTypeObserve(_sortedFlag);

            SingletonMonoBehaviour<TransitionController>.Instance.Transition(sortTransition);
        }

        public void OnClickSortOrderToggle(SortOrder sortOrder)
        {
            _sortOrderToggle.Value = sortOrder;
            // Re-sorts immediately with the stored sort type; the order itself is not written to
            // the flag.
            SortList(_sortType.Value, _sortOrderToggle.Value);
        }
    }
}//namespace
