/*
 * Drives the my-guild page by holding the guild and the sub view models passed in, reporting the
 * player's own post and handling the page buttons. OnClickLeaveButton only emits
 * ShowConfirmLeavePopup, and the leave request itself is sent by OnClickGuildLeaveButton under a
 * short loading indicator. On success ShowLeavePopup fires. On an Unknown result the page closes
 * all popups and moves to the guild information office, which the office buttons also open. The
 * class also serves as its own category plate, named マイギルド.
 */
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Page.Transition;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.MyGuild
{
    /// <summary>
    /// マイギルド
    /// </summary>
    public class MyGuildViewModel : IMyGuildViewModel, ICategoryPlateViewModel
    {
        private readonly IGuildMembers _guildMembers;
        /// <summary>
        /// Returns this instance, since the class implements ICategoryPlateViewModel itself.
        /// </summary>
        public ICategoryPlateViewModel CategoryPlate => this;

        public MyGuildViewModel(IGuild guild,IGuildMembers guildMembers,
            IGuildInfoViewModel guildInfoViewModel, IGuildMemberListViewModel guildMemberListViewModel, ISlideListGuildHistoryViewModel slideListGuildHistoryViewModel)
        {
            Guild = guild;
            _guildMembers = guildMembers;
            GuildInformation = guildInfoViewModel;
            MemberListViewModel = guildMemberListViewModel;
            GuildHistoryList = slideListGuildHistoryViewModel;
        }
        
        /// <summary>
        /// ギルドの情報
        /// </summary>
        public IGuild Guild { get; }

        /// <summary>
        /// ギルド情報
        /// </summary>
        public IGuildInfoViewModel GuildInformation { get; }

        /// <summary>
        /// ギルド上の役職
        /// </summary>
        public GuildPost GuildPost
        {
            get
            {
                // Looked up on every read, so the post reflects the member collection at that
                // moment rather than at construction.
                var myself = _guildMembers.GetMyself();
                return myself.Post;
            }
        }

        /// <summary>
        /// ギルドメンバー一覧
        /// </summary>
        public IGuildMemberListViewModel MemberListViewModel { get; }

        /// <summary>
        /// ギルドの履歴情報
        /// </summary>
        public ISlideListGuildHistoryViewModel GuildHistoryList { get; }
        
        /// <summary>
        /// 所属ギルド脱退確認ポップアップ
        /// </summary>
        public IObservable<Unit> ShowConfirmLeavePopup => _showConfirmLeavePopup;
        public IObservable<Unit> ShowLeavePopup => _showLeavePopup;

        /// <summary>
        /// Subjects keep no last value, so only views already subscribed when OnNext is called see
        /// the popup request.
        /// </summary>
        private readonly Subject<Unit>
            _showConfirmLeavePopup = new Subject<Unit>();
        
        private readonly Subject<Unit>
            _showLeavePopup = new Subject<Unit>();
        

        public void OnClickGuildLeaveButton()
        {
            // The handle is kept so that the callback ends this same loading indicator.
            var shortLoading = LoadingShortTransition.StartLoading(true);
            var myself = _guildMembers.GetMyself();

            // Sends the ID of the current player's own member entry together with the guild ID.
            GuildMemberComponent.Instance.Leave(Guild.ID,myself.ID).StartAsCoroutine((deleteGuildMemberResult) =>
            {
                // Loading ends before the result is examined, whatever the result type.
                LoadingShortTransition.EndLoading(shortLoading);
                // Only Unknown and Success are handled, so for any other result type nothing
                // happens after the loading ends.
                switch (deleteGuildMemberResult.Type)
                {
                    case DeleteGuildMemberResultType.Unknown:
                        GotoGuildInformationOffice();
                        break;
                    case DeleteGuildMemberResultType.Success:
                        _showLeavePopup.OnNext(Unit.Default);
                        break;
                }
            });
        }

        private void GotoGuildInformationOffice()
        {
            // Closes every open popup first, then moves to the office page through the page router
            // rather than the popup controller.
            PopupController.Instance.CloseAllStartAsCoroutine();
            var transition = PageRouter.Instance.GetTransition<GuildInformationOfficeTransition>();
            TransitionController.Instance.Transition(transition);
        }

        public void OnClickGuildInfoOfficeButton()
        {
            GotoGuildInformationOffice();
        }

        public void OnClickManagementButton()
        {
        }

        public void OnClickInformationOfficeButton()
        {
            GotoGuildInformationOffice();
        }

        public void OnClickLeaveButton()
        {
            _showConfirmLeavePopup.OnNext(Unit.Default);
        }

        public string CategoryName => "マイギルド";

        public void OnClickMyPageButton()
        {
        }
    }
}
