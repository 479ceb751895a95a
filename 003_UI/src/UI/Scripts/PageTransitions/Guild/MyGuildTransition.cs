/*
 * Loads the signed-in user, the members of a given guild and that guild's history, one request
 * after another. It then builds the guild info, member list and history list view models and binds
 * them to the page's MyGuildView. SetGuild must be called before LoadAsync, because both guild
 * requests use the guild's ID. SetOtherUserID can pass one user ID through to the view on the next
 * bind.
 */
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.History;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.History;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Page;
using UI.Scripts.Page.Transition;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Guild;
using UI.Scripts.PageViewModels.Guild.MyGuild;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;
using ID = Program.Scripts.Domains.GameUser.ID;

namespace UI.Scripts.PageTransitions.Guild
{
    public class MyGuildTransition : PageTransition, IGuildTransition
    {
        /// <summary>
        /// Comes only from SetGuild; LoadAsync and BindLoadedModels both read it.
        /// </summary>
        IGuild _guild;
        IGuildMembers _guildMembers;
        List<GuildHistory> _guildHistoryList;
        ID _myGameUserID;
        /// <summary>
        /// Lasts for one bind: set by SetOtherUserID and cleared after BindLoadedModels passes it
        /// on.
        /// </summary>
        ID _otherGameUserID;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            
            // A failure shows an error popup and does not stop the coroutine, so the later
            // requests still run and the loading flag is still cleared.
            yield return GameUserComponent.Instance.FindMyself()
                .StartAsCoroutine(mySelf =>
                    {
                        _myGameUserID = mySelf.ID;
                    }
                    , ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(
                            new UserNotFoundException(ex)
                        );
                    }
                );
            
            // Reads _guild.ID, so SetGuild must have run first.
            yield return GuildMemberComponent
                .Instance
                .GetGuildMembers(_guild.ID)
                .StartAsCoroutine(guildMembers =>
                    {
                        this._guildMembers = guildMembers;
                    }
                    , ex=>
                    {
                        ErrorPopupController.ShowErrorPopup(
                            new GuildOperationException(ex)                        );
                    }
                );
            
            yield return GuildHistoryComponent
                .Instance
                .GetHistories(_guild.ID)
                .StartAsCoroutine(guildHistoryList =>
                    {
                        _guildHistoryList = guildHistoryList;
                    }
                    , ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(
                            new GuildOperationException(ex)
                        );
                    }
                );
            
            _loading.Value = false;
        }
        
        public override void BindLoadedModels()
        {
            var guildMemberListViewModel = MakeGuildMemberListViewModel();
            var slideListGuildHistoryViewModel = MakeSlideListGuildHistoryViewModel();
            var guildInfoViewModel = new GuildInfoViewModel(_guild, _guildMembers);
            var myGuildViewModel = new MyGuildViewModel(_guild, _guildMembers, guildInfoViewModel, guildMemberListViewModel, slideListGuildHistoryViewModel);
            var myGuildView = _pageInstance.gameObject.GetComponent<MyGuildView>();
            myGuildView.Bind(myGuildViewModel, _otherGameUserID);
            // Cleared after one bind, so a later bind without a new SetOtherUserID call gives the
            // view null.
            _otherGameUserID = null;
        }

        SlideListGuildHistoryViewModel MakeSlideListGuildHistoryViewModel()
        {
            // A failed history request leaves the list null, and it is treated as empty here. Each
            // entry keeps its position as its index, e.g. the third history gets index 2.
            var guildHistoryViewModelList = (_guildHistoryList ?? new List<GuildHistory>())
                .Select((history, index) => (IGuildHistoryViewModel) new GuildHistoryViewModel(index, history))
                .ToList();
            return new SlideListGuildHistoryViewModel(guildHistoryViewModelList);
        }

        IGuildMemberListViewModel MakeGuildMemberListViewModel()
        {
            // One card per member, each wrapping a user-data view model, in the order the members
            // enumerate.
            var myGuildMemberCardViewModelList = _guildMembers
                .Select(guildMember =>
                    {
                        var guildCardUserDataViewModel =
                            new GuildCardUserDataViewModel(guildMember);
                        return (IMyGuildMemberCardViewModel) new MyGuildMemberCardViewModel(guildCardUserDataViewModel);
                    }
                )
                .ToList();
            
            var slideListGuildMemberViewModel = new SlideListGuildMemberViewModel(myGuildMemberCardViewModelList);
            return new GuildMemberListViewModel(
                slideListGuildMemberViewModel
            );
        }

        public void SetGuild(IGuild guild)
        {
            _guild = guild;
        }

        /// <summary>
        /// Kept until the next BindLoadedModels, which passes it to the view and then clears it.
        /// </summary>
        public void SetOtherUserID(ID otherGameUserID)
        {
            _otherGameUserID = otherGameUserID;
        }


    }
}
