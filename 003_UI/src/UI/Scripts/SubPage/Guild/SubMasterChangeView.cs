/*
 * Shows a popup listing guild members for a sub-master change, with a member count, a sort label
 * and sort controls. Bind clears the earlier sort-control subscriptions and sets the view model,
 * and Start runs Initialize for each non-null value. Initialize wires the close button and count
 * text. It keeps the sort name in step with SortType. When members can be displayed, it also wires
 * the sort button, the order toggle and the list updates.
 */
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
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage.Guild {
    public class SubMasterChangeView : Parts.Popup {
        /// <summary>
        /// The member count turns MAX_COLOR only when it equals exactly 30.
        /// </summary>
        const int GUILD_MEMBER_MAX_COUNT = 30;

        const string STANDARD_COLOR = "#FFFFFF";

        const string MAX_COLOR = "#FFEE33FF";

        const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        readonly ReactiveProperty<ISubMasterChangeViewModel> _viewModel = new ReactiveProperty<ISubMasterChangeViewModel>();

        /// <summary>
        /// Holds the sort button and order toggle subscriptions so Bind can drop them. Other
        /// subscriptions are tied to this component and last until it is destroyed.
        /// </summary>
        CompositeDisposable _disposable = new CompositeDisposable();

        [SerializeField, Tooltip("ポップアップアニメーション用")] Animator _popupAnimation;

        [SerializeField, Tooltip("閉じるボタン")] Button _closeButton;

        [SerializeField, Tooltip("メンバー数テキスト")] Text _memberCountText;

        [SerializeField, Tooltip("ソートボタン")] Button _sortButton;

        [SerializeField, Tooltip("ソート名テキスト")] Text _sortNameText;

        [SerializeField, Tooltip("昇降順トグル")] Toggle _sortOrderToggle;

        [SerializeField, Tooltip("スライドリストNode")] NodeFactory _slideListNode;

        [SerializeField, Tooltip("メンバーなしテキスト")] Text _nothingText;

        public void Bind(ISubMasterChangeViewModel viewModel)
        {
            // Clearing happens before the new value is set, so the previous view model's sort
            // handlers are gone before Initialize wires the new one.
            _disposable.Clear();
            _viewModel.Value = viewModel;
        }

        void Initialize(ISubMasterChangeViewModel viewModel)
        {
            _closeButton.OnClickAsObservable()
                .Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine())
                .AddTo(this);

            SetMemberCountText(viewModel.MemberCount);
            InitializeSubMasterChangeListIfNeeded(viewModel);
        }

        void SetMemberCountText(int memberCount)
        {
            _memberCountText.text = memberCount.ToString();
            // For example, 30 members gives MAX_COLOR and 29 gives STANDARD_COLOR.
            var countColor = memberCount == GUILD_MEMBER_MAX_COUNT ? MAX_COLOR : STANDARD_COLOR;
            _memberCountText.color = new HtmlColor(countColor);
        }

        void InitializeSubMasterChangeListIfNeeded(ISubMasterChangeViewModel viewModel)
        {
            // The sort name subscription is set up even when no member is displayable, so the
            // label still shows the current sort type.
            _nothingText.gameObject.SetActive(!viewModel.ExsistDisplayMember);
            viewModel.SortType.Subscribe(sortType =>
            {
                _sortNameText.text = sortType.ToDisplayName();
            }).AddTo(this);

            // With no displayable members, no sort controls or list updates are wired.
            if (!viewModel.ExsistDisplayMember)
            {
                return;
            }

            _sortButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickSortButton();
            }).AddTo(_disposable);

            // Toggle on maps to Ascending and off to Descending; the toggle's current value is
            // emitted on subscribe, so the view model receives the initial order immediately.
            _sortOrderToggle.OnValueChangedAsObservable()
                .Select(isOn => isOn ? UI.Scripts.UIEnum.SortOrder.Ascending : UI.Scripts.UIEnum.SortOrder.Descending)
                .Subscribe(viewModel.OnClickSortOrderToggle)
                .AddTo(_disposable);

            // Each list the view model emits replaces the slide list contents through
            // SlideListGuildAndGuildMemberView.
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
            // Deactivation waits until the close animation has finished.
            gameObject.SetActive(false);
        }

        void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
