/*
 * Binds the guild member management panel to its view model. It shows the member count with an
 * empty-state text, passes the sort button and order toggle to the model, and draws the model's
 * slide list data into a SlideListGuildAndGuildMemberView. The count flows through the
 * _memberCount property, which Bind sets first and UpdateListViewOverViewModel updates later. That
 * later call also writes new list data into the model Bind stored.
 */
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Extensions;
using Program.Scripts.Utils;
using System;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.UIEnum;

namespace UI.Scripts.SubPage.Guild
{
    public class ManageMemberListView : MonoBehaviour
    {
        const int MEMBER_LIST_MAX = 30;
        const int ONLY_ME = 1;
        const string STANDARD_COLOR = "#FFFFFF";
        const string MAX_COLOR = "#FFEE33FF";

        [SerializeField]
        [Header("ソートボタン")]
        Button _sortButton;

        [SerializeField]
        [Header("ソートボタン名")]
        Text _sortText;

        [SerializeField]
        [Header("昇順・降順トグル")]
        Toggle _orderToggle;

        [SerializeField]
        [Header("メンバー数")]
        Text _memberCountNumber;

        [SerializeField]
        [Header("スライドリスト")]
        NodeFactory _slideList;

        [SerializeField]
        [Header("固定テキスト")]
        GameObject _nothingText;

        IManageMemberListViewModel _viewModel;

         /// <summary>
         /// Subscribed in Bind before its first assignment; a ReactiveProperty sends its current
         /// value on subscribe, so the handler runs once with 0 and then with the real count.
         /// Assigning an unchanged count does not fire again.
         /// </summary>
         ReactiveProperty<int> _memberCount = new ReactiveProperty<int>(0);
        public void Bind(IManageMemberListViewModel viewModel) {
            _viewModel = viewModel;
            _memberCount.Subscribe(memberCount => {
                SetNumber(memberCount);
                // Shown while the count is at most ONLY_ME: 1 member shows it, 2 hide it.
                _nothingText.SetActive(memberCount <= ONLY_ME);
            });
            _memberCount.Value = viewModel.GuildMembers.Count;

            viewModel.SortType
                .Subscribe(sortType => {
                    _sortText.text = sortType.ToDisplayName();
                }).AddTo(this);
            
            SubscribeSortOrder(viewModel, _orderToggle);

            _sortButton.OnClickAsObservable()
            .Subscribe(sortOrder => viewModel.OnClickSortButton())
            .AddTo(this);

            viewModel.ManagementListDataViewModel.SlideListGuildAndGuildMemberViewModel
                .Subscribe(slideListGuildAndGuildMemberViewModel => {
                    _slideList.Instance.GetComponent<SlideListGuildAndGuildMemberView>().UpdateList(slideListGuildAndGuildMemberViewModel);
                }).AddTo(this);
        }
        /// <summary>
        /// Must run after Bind, since it writes into the stored _viewModel; the count comes from
        /// the passed model.
        /// </summary>
        public void UpdateListViewOverViewModel(IManageMemberListViewModel viewModel) {
            _memberCount.Value = viewModel.GuildMembers.Count;
            _viewModel.ManagementListDataViewModel.UpdateViewModelData(
                viewModel.ManagementListDataViewModel.SlideListGuildAndGuildMemberViewModel.Value
            );
        }
        
        void SetNumber(int memberCount) {
            _memberCountNumber.text = memberCount.ToString();
            // Only exactly 30 members uses MAX_COLOR; any other count uses STANDARD_COLOR.
            _memberCountNumber.color = memberCount == MEMBER_LIST_MAX ? new HtmlColor(MAX_COLOR) : new HtmlColor(STANDARD_COLOR);
        }
        /// <summary>
        /// isOn true sends Ascending and false sends Descending; the toggle's current value also
        /// goes out once when subscribed.
        /// </summary>
        void SubscribeSortOrder(IManageMemberListViewModel viewModel, Toggle orderToggle) =>
            orderToggle.OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Subscribe((viewModel.OnClickSortOrderToggle))
                .AddTo(this);
    }
}
