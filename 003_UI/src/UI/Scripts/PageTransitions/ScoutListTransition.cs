/*
 * Fetches the scouts the player has received from guilds while a short loading overlay is shown.
 * It then builds one scout card view model per entry, puts them in a slide list of the scout-list
 * card type and binds that to the page's ScoutListView. The refresh observer from BindData is
 * shared by every card and by the list view model.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildInfoOffice;
using UI.Scripts.PageViewModels.Guild.GuildInfoOffice.ScoutList;
using UI.Scripts.Popup;
using UI.Scripts.SubPage.Guild;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class ScoutListTransition : CommonSubPageTransition
    {
        List<ScoutInfoOfGuild> _scoutInfoOfGuildList;
        IObserver<UniRx.Unit> _refreshListAndNoticeIconSubject;

        public override IEnumerator LoadAsync()
        {
            GameObject loadingGameObject = LoadingShortTransition.StartLoading(true);
            yield return GuildScoutForGameUserComponent
                .Instance
                .GetScoutList()
                .StartAsCoroutine(
                    scoutInfoOfGuildList =>
                    {
                        _scoutInfoOfGuildList = scoutInfoOfGuildList;
                    },
                    ex =>
                    {
                        // A failed fetch shows a popup and leaves the list as it was; the overlay
                        // is still closed below.
                        ErrorPopupController.ShowErrorPopup(
                            new GuildOperationException(ex)
                        );
                    }
                );
            
            LoadingShortTransition.EndLoading(loadingGameObject);
        }

        public override void BindLoadedModels()
        {
            // A null list, as after a failed first load, becomes an empty one, so the page binds
            // with zero cards.
            List<IGuildScoutCardViewModel> guildScoutCardViewModelList =  (_scoutInfoOfGuildList ?? new List<ScoutInfoOfGuild>())
                .Select(
                     scoutInfoOfGuild =>
                     {
                         var guildCardViewModel =
                             new GuildCardDataViewModel(scoutInfoOfGuild);
                         return (IGuildScoutCardViewModel) new GuildScoutCardViewModel(
                             _refreshListAndNoticeIconSubject,
                             guildCardViewModel,
                             scoutInfoOfGuild
                         );
                     }
                )
                .ToList();

            
            // The card type given here makes this a scout list rather than another kind of guild
            // list.
            var slideListGuildScoutCardViewModel = new SlideListGuildViewModel(
                SlideListGuildCardType.GuildScoutList,
                guildScoutCardViewModelList
            );
            var scoutListViewModel = new ScoutListViewModel(
                _refreshListAndNoticeIconSubject, 
                slideListGuildScoutCardViewModel
            );

            var scoutListView = this._pageInstance.gameObject.GetComponent<ScoutListView>();
            scoutListView.Bind(scoutListViewModel);
        }

        /// <summary>
        /// Must be called before BindLoadedModels, which hands this observer to every card and to
        /// the list view model.
        /// </summary>
        public void BindData(IObserver<UniRx.Unit> refreshListAndNoticeIconSubject)
        {
            _refreshListAndNoticeIconSubject = refreshListAndNoticeIconSubject;
        }
    }
}
