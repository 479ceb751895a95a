/*
 * Backs the guild master delegation screen by wrapping the guild's members as delegation cards
 * inside a slide-list model that the view observes, and rebuilding that model when the sort type
 * or sort order changes. The constructor calls Initialize first, which loads the stored sort
 * filter and the FriendSortFlag and publishes the cards in the members' own enumeration order.
 * Only then does it subscribe to the flag's SortType. Each sort type emitted there is mirrored
 * into SortType, saved through GuildSortFilterComponent and applied with the current order. The
 * sort-settings popup is handed the same flag, so a type chosen there comes back through that
 * subscription.
 */
using System;
using System.Linq;
using Program.Scripts.Components.Guild.SortFilter;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using Vexe.Runtime.Extensions;
using GuildMemberSortType = Program.Scripts.Domains.Guild.GuildMembers.SortFilter.SortType;

namespace UI.Scripts.PageViewModels.Guild.MasterDelegation
{
    /// <summary>
    /// ギルドマスター委譲画面から、GuildMembersを取り出し
    /// ソートボタンがタップされたイベントをpublicメソッドとして提供
    /// </summary>
    public class MasterDelegationViewModel : IMasterDelegationViewModel
    {
        private readonly IGuildMembers _guildMembers;
        /// <summary>
        /// Loaded in Initialize, and SaveGuildFilter writes the chosen sort type into it before
        /// saving, so it must exist before the constructor's subscription handler can run.
        /// </summary>
        private SortFilter<FriendSortType> _sortFilter = null;
        private FriendSortFlag _sortedFlag;
        /// <summary>
        /// Holds SortOrder's default value until OnClickSortOrderToggle sets it, and every re-sort
        /// caused by a sort-type change reuses whatever order is stored here.
        /// </summary>
        private readonly ReactiveProperty<SortOrder> _sortOrderToggle = new ReactiveProperty<SortOrder>();
        private readonly ReactiveProperty<FriendSortType> _sortType = new ReactiveProperty<FriendSortType>();
        private IReactiveProperty<ISlideListGuildAndGuildMemberViewModel> _guildMemberList =
            new ReactiveProperty<ISlideListGuildAndGuildMemberViewModel>();

        public MasterDelegationViewModel(IGuildMembers guildMembers)
        {
            _guildMembers = guildMembers;
            // Must run before the subscription below, because the handler uses _sortFilter and
            // _sortedFlag, which Initialize creates.
            Initialize();

            _sortedFlag.SortType.Subscribe(sortType =>
            {
                _sortType.Value = sortType;
                // 保存 
                SaveGuildFilter(sortType);
                // The type is saved before sorting, so it is stored even when GetSortType throws
                // for a type it does not map.
                SortList(sortType, _sortOrderToggle.Value);
            });
        }

        public IReadOnlyReactiveProperty<FriendSortType> SortType => _sortType;
        public IReadOnlyReactiveProperty<ISlideListGuildAndGuildMemberViewModel> GuildMemberList => _guildMemberList;

        public int MemberCount => _guildMembers.Count;

        /// <summary>
        /// 表示できるメンバーが存在するか
        /// </summary>
        public bool ExsistDisplayMember => !_guildMembers.ToList().IsEmpty();

        /// <summary>
        /// タブを閉じたり、アプリ終了などいつでも保存できるように
        /// </summary>
        private void SaveGuildFilter(FriendSortType sortType)
        {
            _sortFilter.SetSortType(sortType);
            GuildSortFilterComponent.Instance.Save(_sortFilter);
        }

        /// <summary>
        /// 指定された並び順でメンバー一覧を並び替える
        /// </summary>
        private void SortList(FriendSortType sortType, SortOrder sortOrder)
        {
            var guildMemberSortType = GetSortType(sortType); // 並び順の種類
            var guildID = _guildMembers.GetGuildID();
            // Unlike Initialize, the members are first ordered by the domain's Sort and then
            // wrapped, and a new slide-list model replaces the old one so GuildMemberList
            // subscribers receive a fresh value.
            var guildMemberList = _guildMembers
                .Sort(guildMemberSortType, sortOrder)
                .Select(guildMember => (IMasterDelegationCardViewModel) new MasterDelegationCardViewModel(guildMember,guildID))
                .ToList();
            var slideListViewModel = new SlideListGuildAndGuildMemberViewModel(guildMemberList);
            
            _guildMemberList.Value = slideListViewModel;
        }

        /// <summary>
        /// ViewModel 初期化処理
        /// </summary>
        private void Initialize()
        {
            _sortFilter = GuildSortFilterComponent.Instance.Get<FriendSortType>(SortViewType.MasterDelegationView);
            var guildID = _guildMembers.GetGuildID();
            _sortedFlag = new FriendSortFlag();
            _sortedFlag.Load();
            var guildMemberList = _guildMembers
                .Select(guildMember => (IMasterDelegationCardViewModel) new MasterDelegationCardViewModel(guildMember,guildID))
                .ToList();

            var slideListViewModel = new SlideListGuildAndGuildMemberViewModel(guildMemberList);

            _guildMemberList.Value = slideListViewModel;
        }

        /// <summary>
        /// <see cref="FriendSortType"/>をメンバーの並び順の種類に変換
        /// </summary>
        private GuildMemberSortType GetSortType(FriendSortType sortType)
        {
            // Example: PlayerRank maps to Rank and FriendRegister to Default, while any other
            // FriendSortType throws ArgumentOutOfRangeException with the type's display name as
            // the parameter name.
            return sortType switch
            {
                FriendSortType.FriendRegister => GuildMemberSortType.Default,
                FriendSortType.LastLogin => GuildMemberSortType.LastLogin,
                FriendSortType.PlayerRank => GuildMemberSortType.Rank,
                _ => throw new ArgumentOutOfRangeException(sortType.ToDisplayName(), sortType, null)
            };
        }
        #region public method
     
        /// <summary>
        /// <see cref="FriendSortType"/>ごとに昇順、降順で並び替え
        /// </summary>
        /// <param name="sortOrder">昇順または降順</param>
        public void OnClickSortOrderToggle(SortOrder sortOrder)
        {
            _sortOrderToggle.Value = sortOrder;
            // Re-sorts with the last type published through SortType, and only the order changes
            // here, with nothing saved.
            SortList(_sortType.Value, _sortOrderToggle.Value);
        }

        /// <summary>
        /// フィルター画面開く
        /// </summary>
        public void OnClickSortButton()
        {
            var transition = PopupController.Instance.GetTransition<JoinRequestListAndScoutListSortSettingTransition>();
            // The popup receives _sortedFlag, so a sort type it publishes through that flag
            // reaches the constructor's subscription, which saves the type and re-sorts the list.
            transition.SetFriendSortTypeObserve(_sortedFlag);
            TransitionController.Instance.Transition(transition);
        }
        #endregion

    }

}
