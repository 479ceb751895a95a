/*
 * Drives one scout card: opening the sending guild's page and the accept and reject flows. Each
 * outcome is emitted on a subject the view subscribes to for its popups; this class shows only
 * error popups itself. Accepting takes two steps: OnClickAcceptButton checks the user's current
 * guild to choose which confirm popup to show, then OnClickAcceptPopupButton calls the server and
 * maps the result type to a subject. Rejecting goes OnClickRejectButton, confirm popup, then
 * OnClickRejectPopupButton. RefreshListsAndNoticeIcon pushes into the parent's refresh subject,
 * and OnClickSuccessPopupButton leaves for the user's guild page.
 */
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Page.Transition;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice.ScoutList
{
    public class GuildScoutCardViewModel : IGuildScoutCardViewModel
    {
        /// <summary>
        /// Sent whole to the approve and refuse calls; its GuildID picks the page opened from the
        /// plate.
        /// </summary>
        private ScoutInfoOfGuild _scoutInfoOfGuild;

        //オファー一覧、ギルドリストを更新するサブジェクト
        private readonly IObserver<Unit> _refreshListAndNoticeIconSubject;

        //スカウト受諾時のイベント通知を行うサブジェクト
        private readonly Subject<Unit> _showConfirmAcceptPopup = new Subject<Unit>();

        //スカウト受諾時、脱退後に受諾される場合入れ替えの確認発生時のイベント通知を行うサブジェクト
        private readonly Subject<Unit> _showConfirmAcceptAfterWithdrawPopup = new Subject<Unit>();

        //スカウト受諾成功時のイベント通知を行うサブジェクト
        private readonly Subject<Unit> _showSuccessPopup = new Subject<Unit>();

        //スカウト受諾失敗時のイベント通知を行うサブジェクト
        private readonly Subject<Unit> _showAcceptMemberCapacityFailurePopup = new Subject<Unit>();
        /// <summary>
        /// Used for ScoutNotExist results, kept apart from the member-capacity failure so the view
        /// can show a different message.
        /// </summary>
        private readonly Subject<Unit> _showAcceptFailurePopup = new Subject<Unit>();

        //スカウト拒否の確認ポップアップを通知するサブジェクト
        private readonly Subject<Unit> _showConfirmRejectPopup = new Subject<Unit>();

        //スカウト拒否成功時のイベント通知を行うサブジェクト
        private readonly Subject<Unit> _showRejectSuccessPopup = new Subject<Unit>();

        //スカウト拒否失敗時のイベント通知を行うサブジェクト
        private readonly Subject<Unit> _showRejectFailPopup = new Subject<Unit>();
        /// <summary>
        /// The refresh observer belongs to the page that built the card; this card only emits on it
        /// or passes it on.
        /// </summary>
        public GuildScoutCardViewModel(
            IObserver<Unit> refreshListAndNoticeIconSubject,
            IGuildCardDataViewModel cardData,
            ScoutInfoOfGuild scoutInfoOfGuild)
        {
            _refreshListAndNoticeIconSubject = refreshListAndNoticeIconSubject;
            CardData = cardData;
            _scoutInfoOfGuild = scoutInfoOfGuild;
        }

        //スカウト受諾時のイベント
        public IObservable<Unit> ShowConfirmAcceptPopup => _showConfirmAcceptPopup;
        //スカウト受諾時、脱退後に受諾される場合入れ替えの確認発生時のイベント
        public IObservable<Unit> ShowConfirmAcceptAfterWithdrawPopup =>
            _showConfirmAcceptAfterWithdrawPopup;
        //スカウト受諾成功時のイベント
        public IObservable<Unit> ShowSuccessPopup =>
            _showSuccessPopup;

        //スカウト受諾失敗時のイベント
        public IObservable<Unit> ShowAcceptMemberCapacityFailurePopup =>
            _showAcceptMemberCapacityFailurePopup.AsObservable();
        public IObservable<Unit> ShowAcceptFailurePopup =>
            _showAcceptFailurePopup.AsObservable();
        //スカウト拒否の確認ポップアップを通知するイベント
        public IObservable<Unit> ShowConfirmRejectPopup =>
            _showConfirmRejectPopup;
        //スカウト拒否成功時のイベント
        public IObservable<Unit> ShowRejectSuccessPopup =>
            _showRejectSuccessPopup;
        //スカウト拒否失敗時のイベント
        public IObservable<Unit> ShowRejectFailPopup =>
            _showRejectFailPopup;

        public IGuildCardDataViewModel CardData { get; private set; }

        /// <summary>
        /// プレートがタップされたときの処理
        /// </summary>
        public void OnClickPlate()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

            OtherGuildTransition otherGuildTransition = PopupController.Instance.GetTransition<OtherGuildTransition>();
            // ギルドIDでページを開く
            otherGuildTransition.BindData(_refreshListAndNoticeIconSubject, _scoutInfoOfGuild.GuildID);
            TransitionController.Instance.Transition(otherGuildTransition);
        }

        /// <summary>
        /// 承認ボタンがタップされた時の処理
        /// </summary>
        public void OnClickAcceptButton()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            // Reads the user's current guild before confirming, since the confirm popup differs
            // when the user must first leave a guild.
            GuildComponent.Instance.GetCurrentGuild()
                .Subscribe(guild =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // Compares exact runtime types, so only an object of type NotJoinGuild takes
                    // this branch; any other guild object, including a subclass, gets the
                    // withdraw-then-accept confirm.
                    if (guild.GetType() == typeof(NotJoinGuild))
                    {
                        _showConfirmAcceptPopup.OnNext(Unit.Default);
                    }
                    else
                    {
                        _showConfirmAcceptAfterWithdrawPopup.OnNext(Unit.Default);
                    }

                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);

                    // Wraps the failure so the error popup shows it as a guild operation error
                    // with code 0.
                    var exception =
                        new GuildOperationException(ex);
                    ErrorPopupController.ShowErrorPopup(exception, 0);
                });
        }

        /// <summary>
        /// 却下ボタンがタップされた時の処理
        /// </summary>
        public void OnClickRejectButton()
        {
            _showConfirmRejectPopup.OnNext(Unit.Default);
        }

        /// <summary>
        /// スカウト受諾のポップアップ内でタップされた時の処理
        /// </summary>
        public void OnClickAcceptPopupButton(int popupID)
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            GuildScoutForGameUserComponent.Instance.ApproveScout(_scoutInfoOfGuild)
                .Subscribe(approvedScoutResult =>
                {
                    // There is no default case, so a result type not listed here only closes the
                    // indicator.
                    switch (approvedScoutResult.Type)
                    {
                        case ApprovedScoutResultType.Success:
                            _showSuccessPopup.OnNext(Unit.Default);
                            break;
                        // 指定したスカウトが存在しないエラー
                        // ギルドスカウトが却下された時
                        // ギルドスカウトが受諾された時
                        case ApprovedScoutResultType.ScoutNotExist:
                            _showAcceptFailurePopup.OnNext(Unit.Default);
                            break;
                        // ギルドかスカウトを送ったユーザのメンバー数が最大のエラー
                        case ApprovedScoutResultType.AlreadyMaxGuildMember:
                            _showAcceptMemberCapacityFailurePopup.OnNext(Unit.Default);
                            break;
                        case ApprovedScoutResultType.Unknown:
                            // The server error code is cast to int and passed as the popup's code.
                            ErrorPopupController.ShowErrorPopup(
                                new GuildOperationException("ギルドスカウトの承認が失敗しました", nameof(GuildScoutCardViewModel) + ".cs"),
                                (int)approvedScoutResult.Error.Code
                            );
                            break;
                    }
                    // Closed after the switch, so the subjects fire while the indicator is still
                    // up.
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                }, ex =>
                {
                    // A failed request closes the indicator with no popup.
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                });
        }

        /// <summary>
        /// オファー一覧、ギルドリストのアイコン表示を更新するサブジェクトをNextする
        /// </summary>
        public void RefreshListsAndNoticeIcon()
        {
            // Reloads the parent page's scout list and guild list through the shared subject.
            _refreshListAndNoticeIconSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// 却下のポップアップ内でタップされた時の処理
        /// </summary>
        public void OnClickRejectPopupButton()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            GuildScoutForGameUserComponent.Instance.RefuseScout(_scoutInfoOfGuild)
                .Subscribe(refusedScoutResult =>
                {
                    switch (refusedScoutResult.Type)
                    {
                        case RefusedScoutResultType.Success:
                            _showRejectSuccessPopup.OnNext(Unit.Default);
                            break;
                        case RefusedScoutResultType.ScoutDeleted:
                            _showRejectFailPopup.OnNext(Unit.Default);
                            break;
                        case RefusedScoutResultType.Unknown:
                        // A deleted guild is treated like an unknown result and shown as an error
                        // popup with the server's code.
                        case RefusedScoutResultType.GuildDeleted:
                            ErrorPopupController.ShowErrorPopup(
                                new GuildOperationException("ギルドスカウトの却下が失敗しました", nameof(GuildScoutCardViewModel)),
                                (int)refusedScoutResult.Error.Code
                            );
                            break;
                    }
                    LoadingShortTransition.EndLoading(shortLoadingObject);

                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                });
        }

        /// <summary>
        /// スカウト受諾成功のポップアップ内でタップされた時の処理
        /// </summary>
        public void OnClickSuccessPopupButton()
        {
            // Closes every popup before moving pages; isStack false means the page is not pushed
            // onto the back stack.
            PopupController.Instance.CloseAllStartAsCoroutine();
            PageRouter.Instance.DoTransition<MyGuildTransitionForUpdate>(isStack: false);
        }
    }
}
