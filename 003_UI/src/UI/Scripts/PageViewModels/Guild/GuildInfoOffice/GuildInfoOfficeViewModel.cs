/*
 * Builds the guild office page's state: a reactive slide list of guild cards made from search
 * results, plus the scout list behind the scout notice flag. The list is rebuilt in three places:
 * the constructor, UpdateList (a name search, or criteria pushed by the detail-search popup
 * through its subject), and UpdateListsAndNoticeIcon, which runs whenever anything pushes into the
 * shared refresh subject. Every card view model and the scout list popup are handed that refresh
 * subject, so actions taken in child pages can reload this page. The last search criteria are
 * remembered so a refresh reruns the same search rather than the recommended list.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Components.Guild.Search;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Domains.Guild.GuildSearch;
using Program.Scripts.Exceptions;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice
{
    public class GuildInfoOfficeViewModel : IGuildInfoOfficeViewModel
    {

        /// <summary>
        /// Kept so cards rebuilt after a search or refresh get the same guild and member as the
        /// ones built in the constructor.
        /// </summary>
        Program.Scripts.Domains.Guild.IGuild _guild;
        GuildMember _guildMemberOfMyself;
        /// <summary>
        /// Replaced wholesale on each refresh; IsScout reads its count.
        /// </summary>
        List<ScoutInfoOfGuild> _scoutInfoOfGuildList;
        /// <summary>
        /// Setting Value to a new slide list is how the view learns the cards changed; the old list
        /// is not edited in place.
        /// </summary>
        private readonly ReactiveProperty<ISlideListGuildInfoOfficeViewModel> _slideListGuildInfoOfficeViewModel =
            new ReactiveProperty<ISlideListGuildInfoOfficeViewModel>();
        /// <summary>
        /// Null until the first search; while null, a refresh loads the recommended list instead of
        /// search results.
        /// </summary>
        private GuildSearchCriteria _currentGuildSearchCriteria;
        //詳細検索のサブジェクト
        private IObservable<GuildSearchCriteria> GuildSearchCriteria => _guildSearchCriteriaSubject;
        /// <summary>
        /// Handed to the detail-search popup as an observer; criteria it pushes reach UpdateList
        /// through the subscription made in the constructor.
        /// </summary>
        private Subject<GuildSearchCriteria> _guildSearchCriteriaSubject = new Subject<GuildSearchCriteria>();


        //スカウト画面を更新するかどうかのサブジェクト
        private readonly Subject<Unit> _onUpdateScoutList = new Subject<Unit>();
        /// <summary>
        /// Fires after a refresh has stored the new scout list, so subscribers can re-read IsScout.
        /// </summary>
        public IObservable<Unit> UpdateScoutList => _onUpdateScoutList.AsObservable();

        //オファー一覧、ギルドリストを更新するサブジェクト
        private readonly Subject<Unit> _refreshListAndNoticeIconSubject = new Subject<Unit>();


        public GuildInfoOfficeViewModel(
            ICategoryPlateViewModel categoryPlate,
            IGuildInfoViewModel guildInfoViewModel,
            IEnumerable<SearchedGuild> listSearchedGuilds,
            Program.Scripts.Domains.Guild.IGuild guild,
            GuildMember guildMemberOfMyself,
            List<ScoutInfoOfGuild> scoutInfoOfGuildList
        )
        {
            // One card per searched guild; each card shares the refresh subject, so an action on
            // any card reloads this page. ToList builds the cards at once rather than on each
            // enumeration.
            var cardViewModels = listSearchedGuilds.Select(searchedGuild =>
            {
                var guildCardDataViewModel = new GuildCardDataViewModel(searchedGuild);
                return new GuildInfoOfficeCardViewModel(_refreshListAndNoticeIconSubject, guildCardDataViewModel, searchedGuild, guild, guildMemberOfMyself);
            }).ToList();
            var slideListGuildInfoOfficeViewModel = new SlideListGuildInfoOfficeViewModel(cardViewModels);

            _slideListGuildInfoOfficeViewModel.Value = slideListGuildInfoOfficeViewModel;
            _guild = guild;
            _guildMemberOfMyself = guildMemberOfMyself;
            _scoutInfoOfGuildList = scoutInfoOfGuildList;
            CategoryPlate = categoryPlate;
            GuildInfoViewModel = guildInfoViewModel;

            //サブジェクトの購読
            GuildSearchCriteria.Subscribe(UpdateList);
            // Every push into the refresh subject, from a card, a guild page or the scout list
            // popup, triggers a full reload of scouts and guilds.
            _refreshListAndNoticeIconSubject.AsObservable().Subscribe(_ => UpdateListsAndNoticeIcon());
        }
        public ICategoryPlateViewModel CategoryPlate { get; }

        /// <summary>
        /// Returns the fixed post Master; it is not read from _guildMemberOfMyself.
        /// </summary>
        public GuildPost Post => GuildPost.Master;

        public IGuildInfoViewModel GuildInfoViewModel { get; }

        public IReadOnlyReactiveProperty<ISlideListGuildInfoOfficeViewModel> SlideListGuildInfoOfficeViewModel => _slideListGuildInfoOfficeViewModel;

        /// <summary>
        /// False for an empty scout list, true with one or more scouts.
        /// </summary>
        public bool IsScout => _scoutInfoOfGuildList.Count > 0;

        public bool IsJoinedGuild =>
            _guild.IsJoinedGuild;

        public bool IsDeleted => _guild.IsDeleted;

        /// <summary>
        /// Loads the scout list first, then chains a guild search onto it and pairs both results,
        /// so the page updates once with both.
        /// </summary>
        private void UpdateListsAndNoticeIcon()
        {
            // The token from StartLoading must reach EndLoading on both the success and the error
            // path, or the indicator stays up.
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            //スカウト一覧、検索結果、検索クリティラアが存在する場合はスカウト一覧、検索結果を更新する。
            //存在しない場合はスカウト一覧、おすすめリスト更新
            GuildScoutForGameUserComponent.Instance.GetScoutList()
                .ContinueWith(listScout =>
                {
                    // With no criteria yet (say only the recommended list was ever shown) the
                    // recommend call runs; after a name search for "abc", the same criteria are
                    // searched again.
                    if (_currentGuildSearchCriteria == null)
                    {
                        return GuildSearchComponent.Instance
                            .SearchRecommend()
                            .Select(listGuildSearch => UniRx.Tuple.Create(listGuildSearch, listScout));
                    }

                    return GuildSearchComponent.Instance
                        .Search(_currentGuildSearchCriteria)
                        .Select(listGuildSearch => UniRx.Tuple.Create(listGuildSearch, listScout));
                })
                .Subscribe(item =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    var listGuild = item.Item1;
                    var listScout = item.Item2;
                    // Stored before notifying so subscribers to UpdateScoutList see the new count.
                    _scoutInfoOfGuildList = listScout;
                    _onUpdateScoutList.OnNext(Unit.Default);
                    var cardViewModels = listGuild.Select(searchedGuild =>
                    {
                        var guildCardDataViewModel = new GuildCardDataViewModel(searchedGuild);
                        return new GuildInfoOfficeCardViewModel(_refreshListAndNoticeIconSubject, guildCardDataViewModel, searchedGuild, _guild,
                            _guildMemberOfMyself);
                    }).ToList();
                    var slideListGuildInfoOfficeViewModel = new SlideListGuildInfoOfficeViewModel(cardViewModels);

                    _slideListGuildInfoOfficeViewModel.Value = slideListGuildInfoOfficeViewModel;
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // Errors from either the scout call or the search land here; the popup is
                    // shown with code 0.
                    ErrorPopupController.ShowErrorPopup(ex, 0);
                });
        }
        public void OnClickSearchButton(string searchGuildName)
        {
            // Builds criteria from the entered name only and goes through the same path as a
            // detail search.
            var guildSearchCriteria = new GuildSearchCriteria(searchGuildName);
            UpdateList(guildSearchCriteria);
        }
        private void UpdateList(GuildSearchCriteria guildSearchCriteria)
        {
            // Stored before the request, so a later refresh reuses these criteria even if this
            // search fails.
            _currentGuildSearchCriteria = guildSearchCriteria;

            var shortLoadingObject = LoadingShortTransition.StartLoading();
            GuildSearchComponent.Instance.Search(guildSearchCriteria)
                .Subscribe(searchedGuildList =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    var cardViewModels = searchedGuildList.Select(searchedGuild =>
                    {
                        var guildCardDataViewModel = new GuildCardDataViewModel(searchedGuild);
                        return new GuildInfoOfficeCardViewModel(_refreshListAndNoticeIconSubject, guildCardDataViewModel, searchedGuild, _guild,
                            _guildMemberOfMyself);

                    }).ToList();
                    var slideListGuildInfoOfficeViewModel = new SlideListGuildInfoOfficeViewModel(cardViewModels);

                    _slideListGuildInfoOfficeViewModel.Value = slideListGuildInfoOfficeViewModel;
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(ex, 0);
                });
        }

        /// <summary>
        /// No result is handled; Finally closes the indicator whether the delete succeeds or fails,
        /// and an empty Subscribe starts the request.
        /// </summary>
        public void DeleteGuildDisolutionHistory(uint guildId)
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            GuildComponent.Instance.DeleteGuildDisolutionHistory(guildId)
                .Finally(() => LoadingShortTransition.EndLoading(shortLoadingObject))
                .Subscribe();
        }

        public void OnClickDetailSearchButton()
        {
            GuildDetailSearchTransition guildDetailSearchTransition = PopupController.Instance.GetTransition<GuildDetailSearchTransition>();
            // The popup gets the subject as an observer; its pushes arrive at UpdateList.
            guildDetailSearchTransition.SetSearchInfoObserve(_guildSearchCriteriaSubject);
            TransitionController.Instance.Transition(guildDetailSearchTransition);
        }

        public void OnClickMyGuildButton()
        {

        }

        public void OnClickApplyingButton()
        {

        }

        public void OnClickFormedAGuildButton()
        {

        }

        public void OnClickScoutListButton()
        {
            ScoutListTransition scoutListTransition = PopupController.Instance.GetTransition<ScoutListTransition>();
            // Scout actions in the popup push into this subject and so reload this page's scouts
            // and guilds.
            scoutListTransition.BindData(_refreshListAndNoticeIconSubject);
            TransitionController.Instance.Transition(scoutListTransition);
        }
    }
}
