/*
 * Backs the guild management screen: it keeps the current member, pending join entries, the guild
 * and its icon list, and turns button clicks into transitions, popups and server calls. Views
 * learn of changes through three streams: join-request presence pushed by UpdateEntryList, a
 * dissolution-success signal pushed after the server confirms, and an icon-read signal handed to
 * the icon popup's transition so that popup can raise it. Handlers that start a server call or a
 * load show the short loading overlay first and end it when the result arrives.
 */
using UI.Scripts.Page.Transition;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Guild;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.Guild.GuildIcon;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using UI.Scripts.Interfaces.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Components.Guild;
using Program.Scripts.Exceptions;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Domains.Guild.GuildManagement
{
    /// <summary>
    /// ギルド管理画面VM
    /// </summary>
    public class GuildManagementViewModel : IGuildManagementViewModel
    {
        /// <summary> ギルドメンバー </summary>
        private GuildMembers.GuildMember _guildMember;
        
        /// <summary> ギルド参加申請リスト </summary>
        private List<EntryInfoOfGameUser> _guildEntryList;

        /// <summary> ギルド </summary>
        private IGuild _guild;

        /// <summary> ギルドアイコンリスト</summary>
        private GuildIconList _guildIconList;

        /// <summary>
        /// 解散完了の通知
        /// </summary>
        private readonly Subject<Unit> _showSuccessDisolutedPopup = new Subject<Unit>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildManagementViewModel(GuildMember guildMember,
                                        List<EntryInfoOfGameUser> entryList,
                                        IGuild guild,
                                        GuildIconList guildIconList)
        {
            _guildMember = guildMember;
            _guildEntryList = entryList;
            _guild = guild;
            _guildIconList = guildIconList;
        }

        /// <summary>ギルド参加申請リスト</summary>
        public List<EntryInfoOfGameUser> GuildEntryList => _guildEntryList;
        
        /// <summary>
        /// ギルドアイコンを既読に送る通知
        /// </summary>
        private readonly Subject<Unit> _markGuildIconAsReadSubject = new Subject<Unit>();

        /// <summary>
        /// ギルドアイコンを既読に送る通知
        /// </summary>
        public IObservable<Unit> MarkGuildIconAsReadAsObservable => _markGuildIconAsReadSubject.AsObservable();

        /// <summary>ギルド</summary>
        public IGuild Guild => _guild;
       
        /// <summary>ギルドアイコンリスト </summary>
        public GuildIconList GuildIconList => _guildIconList;

        /// <summary>
        /// 参加申請リストを更新する
        /// </summary>
        /// <param name="entryList"></param>
        public void UpdateEntryList(List<EntryInfoOfGameUser> entryList)
        {
            _guildEntryList = entryList;
            // A UniRx Subject keeps no last value, so only subscribers present at this call see
            // it; the list given to the constructor is not pushed.
            _hasJoinRequest.OnNext(!_guildEntryList.IsEmpty());
        }

        /// <summary>
        /// Read from the member on each access, so it follows the GuildMember object given to the
        /// constructor.
        /// </summary>
        public UI.Scripts.UIEnum.GuildPost Post => _guildMember.Post;

        /// <summary>
        /// 未読のギルドアイコンがあるかどうか
        /// </summary>
        public bool HasNewGuildIcon => _guildIconList.GetAllIconList().Any(d => d.IsNew);

        /// <summary>
        /// 参加申請があるかどうか
        /// </summary>
        private readonly Subject<bool> _hasJoinRequest = new Subject<bool>();

        /// <summary>
        /// 参加申請があるかどうか通知
        /// </summary>
        public IObservable<bool> HasJoinRequest => _hasJoinRequest.AsObservable();

        public void OnClickProfileEditButton() { }
        public void OnClickSubMasterChangeButton() { }

        public void OnClickMasterDelegationButton()
        {
        }

        /// <summary>
        /// 解散する
        /// </summary>
        public void OnClickDisolutedButton()
        {
            // The overlay is ended inside the callback before the result is examined, so it closes
            // on success and failure replies alike.
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);

            GuildComponent.Instance.DisoluteGuild().Subscribe(deleteGuildResult =>
            {
                LoadingShortTransition.EndLoading(shortLoadingObject);

                var deleteGuildResultType = deleteGuildResult.Type;
                if (deleteGuildResultType == DeleteGuildResultType.Success)
                {
                    // Only the Success type raises the popup stream; the return keeps the error
                    // popup from also opening.
                    _showSuccessDisolutedPopup.OnNext(Unit.Default);
                    return;
                }
                
                // A null Error falls back to code 0 so the error popup still opens; the code is
                // cast to int for ShowErrorPopup.
                var errorCodeResult = deleteGuildResult.Error?.Code ?? 0;
                UI.Scripts.Popup.ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルド解散が失敗しました", "GuildManagementViewModel.cs"), ( int )errorCodeResult );
            });
        }

        /// <summary>
        /// 解散完了ポップアップを表示
        /// </summary>
        public IObservable<Unit> ShowSuccessDisolutedPopup => _showSuccessDisolutedPopup;

        public void OnClickGuildInfoOffice()
        {
            // Closes popups first so none stays over the information office page after the
            // transition.
            PopupController.Instance.CloseAllStartAsCoroutine();
            PageRouter.Instance.DoTransition<GuildInformationOfficeTransition>(false);
        }

        /// <summary>
        /// ギルドアイコン設定ポップアップを開く
        /// </summary>
       public void OnClickIconSetButton()
        {
            var transition = PopupController.Instance.GetTransition<GuildIconDetailTransition>();
            // Hands this view model's subject to the transition so the icon popup can raise
            // MarkGuildIconAsReadAsObservable; the binding is done before Transition is called.
            transition.Bind(_markGuildIconAsReadSubject);
            TransitionController.Instance.Transition<GuildIconDetailTransition>(transition);
        }
        
        public void OnCloseButton()
        {
            var trasition = PageRouter.Instance.GetTransition<MyGuildTransitionForUpdate>();
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            // LoadAsync runs as a coroutine; only after it finishes are the overlay ended, popups
            // closed and the loaded models bound, in that order.
            Observable.FromCoroutine(trasition.LoadAsync).Subscribe(_ =>{
                LoadingShortTransition.EndLoading(shortLoadingObject);
                PopupController.Instance.CloseAllStartAsCoroutine();
                trasition.BindLoadedModels();
            });
        }
    }
}
