/*
 * Shows a guild popup that lists members for master delegation, driven by a view model passed in
 * through Bind. Bind stores the model in a reactive property. Start subscribes to that property
 * and runs Initialize for each non-null model, so Bind can be called before or after Start because
 * the property hands its current value to new subscribers. Initialize wires the close button,
 * shows the member count, and connects the sort controls and the member list to the model's
 * observables. Open and Close play the popup animations as coroutines.
 */
using System;
using System.Collections;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Extensions;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Guild
{
    public class MasterDelegationView : Parts.Popup
    {
        private const int GUILD_MEMBER_MAX_COUNT = 30;
        private const string STANDARD_COLOR = "#FFFFFF";
        private const string MAX_COLOR = "#FFEE33FF";
        private const string POPUP_ANIMATION_OPEN  = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField, Tooltip("ポップアップアニメーション用")] private Animator _popupAnimation;
        [SerializeField, Tooltip("閉じるボタン")] private Button _closeButton;
        [SerializeField, Tooltip("メンバー数テキスト")] private Text _memberCountText;
        [SerializeField, Tooltip("ソートボタン")] private Button _sortButton;
        [SerializeField, Tooltip("ソート名テキスト")] private Text _sortNameText;
        [SerializeField, Tooltip("昇降順トグル")] private Toggle _sortOrderToggle;
        [SerializeField, Tooltip("スライドリストNode")] private NodeFactory _slideListNode;
        [SerializeField, Tooltip("メンバーなしテキスト")] private Text _nothingText;
        
        /// <summary>
        /// Holds the bound model; it starts null, and Start filters that out until Bind supplies a
        /// model.
        /// </summary>
        private readonly ReactiveProperty<IMasterDelegationViewModel> _viewModel = new ReactiveProperty<IMasterDelegationViewModel>();

        public void Bind(IMasterDelegationViewModel viewModel) => _viewModel.Value = viewModel;

        private void Initialize(IMasterDelegationViewModel viewModel)
        {
            _closeButton.OnClickAsObservable().Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine()).AddTo(this);
            SetMemberCountText(viewModel.MemberCount);
            InitializeMasterDelegationList(viewModel);
        }

        private void SetMemberCountText(int memberCount)
        {
            _memberCountText.text = memberCount.ToString();
            // Only an exact match with the 30-member limit gets the highlight colour: 30 shows
            // MAX_COLOR, while 29 shows white.
            var colorCode = memberCount == GUILD_MEMBER_MAX_COUNT ? MAX_COLOR : STANDARD_COLOR;
            _memberCountText.color = new HtmlColor(colorCode);
        }

        private void InitializeMasterDelegationList(IMasterDelegationViewModel viewModel)
        {
            // The sort label below stays updated even when there are no members; the early return
            // skips only the sort controls and the list wiring.
            _nothingText.gameObject.SetActive(!viewModel.ExsistDisplayMember);
            viewModel.SortType.Subscribe(sortType =>
            {
                _sortNameText.text = sortType.ToDisplayName();
            }).AddTo(this);
            if (!viewModel.ExsistDisplayMember) return;
            _sortButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickSortButton()).AddTo(this);
            // Toggle on maps to Ascending and off maps to Descending before the value is passed to
            // the model.
            _sortOrderToggle.OnValueChangedAsObservable()
                            .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                            .Subscribe(viewModel.OnClickSortOrderToggle)
                            .AddTo(this);
            viewModel.GuildMemberList.Subscribe(guildMemberList =>
            {
                _slideListNode.Instance.GetComponent<SlideListGuildAndGuildMemberView>().UpdateList(guildMemberList);
            });
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // The popup is hidden only after the close animation finishes, so the animation plays
            // while it is still visible.
            this.gameObject.SetActive(false);
        }
        

        private void Start()
        {
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }
    }
}
