/*
 * Loads what the guild member admin sub-page shows: the current guild, its members, its scout list
 * and its join request list. It builds one view model tree from these and binds it to
 * GuildMemberManageView. LoadAsync fetches the guild first and stops when it is missing, deleted
 * or not joined. Otherwise it starts the three list requests together and waits for all of them.
 * Bind must supply the management view model and the tab before BindLoadedModels. Later,
 * UpdateJoinGuildMemberList refetches everything and refreshes all three lists in place.
 * UpdateGuildMemberList takes members from the caller and refreshes only the member list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.JoinRequest;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList;
using UI.Scripts.Popup;
using UI.Scripts.SubPage.Guild;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class GuildMemberAdminTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Passed with the popup when the current guild is deleted or the user is no longer in it.
        /// </summary>
        private const int ERROR_CODE_ALREADY_DISSOLUTION = 11016;

        /// <summary>
        /// Guild whose ID keys every list request; also handed to the scout and join request view
        /// models and cards.
        /// </summary>
        private IGuild _guild;
        /// <summary>
        /// Member list, set by the loads or by UpdateGuildMemberList, and shared by all three list
        /// view models.
        /// </summary>
        private IGuildMembers _guildMembers;
        /// <summary>
        /// Set by the scout list fetches; each entry becomes one scout card.
        /// </summary>
        private List<ScoutInfoOfGameUser> _scoutInfoOfGameUserList;
        /// <summary>
        /// Set by the entry list fetches; each entry becomes one join request card and is also
        /// pushed to _guildManagementViewModel on updates.
        /// </summary>
        private List<EntryInfoOfGameUser> _entryInfoOfGameUserList;
        /// <summary>
        /// Tab to open, set by Bind and used only when BindLoadedModels binds the view.
        /// </summary>
        private GuildAdminTab _activeTab;

        /// <summary>
        /// Comes from the caller through Bind; it is given the current entry list after each
        /// refresh.
        /// </summary>
        private IGuildManagementViewModel _guildManagementViewModel;
        /// <summary>
        /// Built once in BindLoadedModels. The update methods change its parts in place, so they
        /// need BindLoadedModels to have run first.
        /// </summary>
        private IGuildMemberManageViewModel _guildMemberManageViewModel;

        public GuildMemberAdminTransition()
        {
        }
        
        public override IEnumerator LoadAsync()
        {
            yield return GuildComponent.Instance.GetCurrentGuild()
                .StartAsCoroutine(
                    guild =>
                    {
                        _guild = guild;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(ex));
                    });

            // If the guild fetch failed, _guild keeps its earlier value and may be null here, so
            // the load stops when it is null.
            if (_guild == null)
            {
                yield break;
            }
            // A deleted guild, or one the user is not in, shows the dissolution popup and ends the
            // load before any list is requested.
            if (_guild.IsDeleted || !_guild.IsJoinedGuild)
            {
                ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(), ERROR_CODE_ALREADY_DISSOLUTION);
                yield break;
            }
            
            // UniRx starts each StartAsCoroutine coroutine as soon as it is called, so the member,
            // scout and entry requests run at the same time. Each one writes its own field.
            var getGuildMembersCoroutine = GuildMemberComponent.Instance.GetGuildMembers(_guild.ID)
                .StartAsCoroutine(
                    guildMembers =>
                    {
                        _guildMembers = guildMembers;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                    });
            var getScoutListCoroutine = GuildScoutComponent.Instance.GetScoutList(_guild.ID)
                .StartAsCoroutine(
                    scoutInfoOfGameUserList =>
                    {
                        _scoutInfoOfGameUserList = scoutInfoOfGameUserList;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                    });
            
            var getEntryListCoroutine = GuildJoinRequestComponent.Instance.GetEntryList(_guild.ID)
                .StartAsCoroutine(
                    entryInfoOfGameUserList =>
                    {
                        _entryInfoOfGameUserList = entryInfoOfGameUserList;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                    });
            
            // The yields only wait. Their order does not change the result, and the load ends once
            // all three requests have finished.
            yield return getGuildMembersCoroutine;
            yield return getScoutListCoroutine;
            yield return getEntryListCoroutine;
        }

        /// <summary>
        /// Builds the whole tree from the loaded fields, so all three lists must have been fetched
        /// successfully.
        /// </summary>
        public override void BindLoadedModels()
        {
            _guildMemberManageViewModel = MakeGuildMemberManageViewModel();
            var guildMemberManageView = _pageInstance.gameObject.GetComponent<GuildMemberManageView>();
            // _activeTab picks which tab the view opens on.
            guildMemberManageView.Bind(_guildMemberManageViewModel, _activeTab);
        }

        public void Bind(IGuildManagementViewModel guildManagementViewModel,GuildAdminTab activeTab)
        {
            _guildManagementViewModel = guildManagementViewModel;
            _activeTab = activeTab;
        }
        
        /// <summary>
        /// FromCoroutine emits once, when ReloadData finishes. Only then does the subscriber push
        /// the new data into the existing view models, give the entry list to the management view
        /// model and redraw all list views.
        /// </summary>
        public void UpdateJoinGuildMemberList()
        {
            Observable.FromCoroutine(ReloadData)
                .Subscribe(x =>
                {
                    UpdateGuildMemberManageViewModel();
                    var guildMemberManageView = _pageInstance.gameObject.GetComponent<GuildMemberManageView>();
                    _guildManagementViewModel.UpdateEntryList(_entryInfoOfGameUserList);
                    guildMemberManageView.UpdateListViewWithViewModel(_guildMemberManageViewModel);
                });
        }
        
        /// <summary>
        /// Uses the member list the caller passes in, with no network request. The scout and join
        /// request lists stay as they are, but the cached entry list is still given to the
        /// management view model.
        /// </summary>
        public void UpdateGuildMemberList(IGuildMembers guildMembers)
        {
            _guildMembers = guildMembers;
            UpdateGuildMemberManageViewModelOnlyGuildMember();
            var guildMemberManageView = _pageInstance.gameObject.GetComponent<GuildMemberManageView>();
            _guildManagementViewModel.UpdateEntryList(_entryInfoOfGameUserList);
            guildMemberManageView.UpdateListViewWithViewModelOnlyGuildMember(_guildMemberManageViewModel);
        }

        /// <summary>
        /// Unlike LoadAsync, the requests here run one after another: guild, entries, members,
        /// scouts. A short loading indicator shows until the last one ends. If the guild fetch
        /// fails, _guild keeps its earlier value, and the later requests use that ID.
        /// </summary>
        private IEnumerator ReloadData()
        {
            GameObject shortLoadingObject = LoadingShortTransition.StartLoading();
            
            yield return GuildComponent.Instance.GetCurrentGuild()
                .StartAsCoroutine(
                    guild =>
                    {
                        _guild = guild;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(ex));
                    });
            
            // Runs after the guild fetch because it needs _guild.ID.
            yield return GuildJoinRequestComponent.Instance.GetEntryList(_guild.ID)
                .StartAsCoroutine(
                    entryInfoOfGameUserList =>
                    {
                        _entryInfoOfGameUserList = entryInfoOfGameUserList;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                    });
            
            yield return GuildMemberComponent.Instance.GetGuildMembers(_guild.ID)
                .StartAsCoroutine(
                    guildMembers =>
                    {
                        _guildMembers = guildMembers;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                    });
            
            yield return GuildScoutComponent.Instance.GetScoutList(_guild.ID)
                .StartAsCoroutine(
                    scoutInfoOfGameUserList =>
                    {
                        _scoutInfoOfGameUserList = scoutInfoOfGameUserList;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                    });
            
            // Closes the indicator opened at the start, using the object StartLoading returned.
            LoadingShortTransition.EndLoading(shortLoadingObject);
        }

        /// <summary>
        /// Builds new list view models but keeps only their data parts. That data goes into the
        /// sub-view models already inside _guildMemberManageViewModel, together with the current
        /// members, so the view stays bound to the same objects.
        /// </summary>
        private void UpdateGuildMemberManageViewModel()
        {
            var manageMemberListViewModel = MakeManageMemberListViewModel();
            var manageScoutListViewModel = MakeManageScoutListViewModel();
            var manageJoinRequestListViewModel = MakeManageJoinRequestListViewModel();
            _guildMemberManageViewModel.ManageMemberListViewModel.UpdateViewModelData(
                manageMemberListViewModel.ManagementListDataViewModel,_guildMembers);
            _guildMemberManageViewModel.JoinRequestList.UpdateViewModelData(manageJoinRequestListViewModel.ListData, 
                _guildMembers);
            _guildMemberManageViewModel.ScoutList.UpdateViewModelData(manageScoutListViewModel.ListData, 
                _guildMembers);
        }
        
        /// <summary>
        /// Same as UpdateGuildMemberManageViewModel but limited to the member list; scout and join
        /// request data are left untouched.
        /// </summary>
        private void UpdateGuildMemberManageViewModelOnlyGuildMember()
        {
            var manageMemberListViewModel = MakeManageMemberListViewModel();
            _guildMemberManageViewModel.ManageMemberListViewModel.UpdateViewModelData(
                manageMemberListViewModel.ManagementListDataViewModel,_guildMembers);
        }
        
        /// <summary>
        /// Puts the member, scout and join request list view models together into the root view
        /// model given to the view.
        /// </summary>
        [NotNull]
        private IGuildMemberManageViewModel MakeGuildMemberManageViewModel()
        {
            var manageMemberListViewModel = MakeManageMemberListViewModel();
            var manageScoutListViewModel = MakeManageScoutListViewModel();
            var manageJoinRequestListViewModel = MakeManageJoinRequestListViewModel();
            return new GuildMemberManageViewModel(manageMemberListViewModel, manageScoutListViewModel,
                manageJoinRequestListViewModel);
        }
        
        /// <summary>
        /// Each list is built in layers: card view models, then a slide list, then list data, then
        /// the list view model with members and guild. The type name is fully qualified because
        /// several imported namespaces each define a ManagementListDataViewModel.
        /// </summary>
        private ManageJoinRequestListViewModel MakeManageJoinRequestListViewModel()
        {
            List<IJoinRequestManagementCardViewModel> joinRequestManagementCardViewModels 
                = MakeJoinRequestManagementCardViewModelList();
            var slideListOfJoinRequestViewModel 
                = new SlideListOfJoinRequestViewModel(joinRequestManagementCardViewModels);
            var managementListDataViewModel = new UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList
                .ManagementListDataViewModel(slideListOfJoinRequestViewModel);
            return new ManageJoinRequestListViewModel(managementListDataViewModel, _guildMembers, _guild);
        }
        
        private ManageScoutListViewModel MakeManageScoutListViewModel()
        {
            var scoutManagementCardViewModels = MakeScoutManagementCardViewModelList();
            var slideListOfScoutViewModel 
                = new SlideListOfScoutViewModel(scoutManagementCardViewModels);
            var managementListDataViewModel = new UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList
                .ManagementListDataViewModel(slideListOfScoutViewModel);
            return new ManageScoutListViewModel(managementListDataViewModel, 
                _guildMembers, _guild);
        }
        
        /// <summary>
        /// The member list view model takes only the members, not the guild.
        /// </summary>
        private ManageMemberListViewModel MakeManageMemberListViewModel()
        {
            var managementCardViewModels = MakeManagementCardViewModelList();
            var slideListOfGuildMemberViewModel = new SlideListOfGuildMemberViewModel(managementCardViewModels);
            var managementListDataViewModel = new UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList
                .ManagementListDataViewModel(slideListOfGuildMemberViewModel);
            return new ManageMemberListViewModel(managementListDataViewModel, _guildMembers);
        }
        
        /// <summary>
        /// The guild ID is read once and given to every card. The list has one card per member, in
        /// the order the member collection enumerates them.
        /// </summary>
        private List<IMemberCardViewModel> MakeManagementCardViewModelList()
        {
            uint guildID = _guildMembers.GetGuildID();
            return _guildMembers
                .Select(guildMember =>
                {
                    var cardUserDataViewModel = new GuildCardUserDataViewModel(guildMember);
                    return (IMemberCardViewModel)new MemberCardViewModel(guildID, guildMember, cardUserDataViewModel);
                }).ToList();
        }
        
        /// <summary>
        /// One card per scout entry, each also given the current guild.
        /// </summary>
        private List<IScoutManagementCardViewModel> MakeScoutManagementCardViewModelList()
        {
            return _scoutInfoOfGameUserList
                .Select(scoutInfoOfGameUser =>
                {
                    var cardUserDataViewModel = new GuildCardUserDataViewModel(scoutInfoOfGameUser);
                    return (IScoutManagementCardViewModel)new ScoutManagementCardViewModel(
                        cardUserDataViewModel, _guild, scoutInfoOfGameUser);
                }).ToList();
        }
        
        /// <summary>
        /// One card per join request entry, each also given the current guild.
        /// </summary>
        private List<IJoinRequestManagementCardViewModel> MakeJoinRequestManagementCardViewModelList()
        {
            return _entryInfoOfGameUserList
                .Select(entryInfoOfGameUser =>
                {
                    var cardUserDataViewModel = new GuildCardUserDataViewModel(entryInfoOfGameUser);
                    return (IJoinRequestManagementCardViewModel)new JoinRequestManagementCardViewModel(
                        cardUserDataViewModel, _guild, entryInfoOfGameUser);
                }).ToList();
        }
    }
}
