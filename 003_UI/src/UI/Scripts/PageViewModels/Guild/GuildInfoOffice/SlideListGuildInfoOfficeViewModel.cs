/*
 * Wraps the information-office cards in a slide list and reloads the screen whenever any card
 * reports an update. The constructor merges each card's UpdateObservable into one stream. Each
 * emission gets the information-office transition, shows a short loading overlay and runs its load
 * coroutine, then binds the loaded models and closes the overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Page.Transition;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice
{
    /// <summary>
    /// 本実装物
    /// ギルド管理画面の操作情報オフィス画面のSlideListを保有するViewModel
    /// </summary>
    public class SlideListGuildInfoOfficeViewModel : ISlideListGuildInfoOfficeViewModel
    {
        private UniRx.Subject<UniRx.Unit> _updateObservable = new UniRx.Subject<UniRx.Unit>();

        public SlideListGuildInfoOfficeViewModel(List<GuildInfoOfficeCardViewModel> guildInfoOfficeCardViewModelList)
        {
            // Casts each concrete card to its interface into a new list; the caller's list itself
            // is not kept.
            GuildInfoOfficeCardViewModelList = guildInfoOfficeCardViewModelList.Cast<IGuildInfoOfficeCardViewModel>().ToList();

            Observable.Merge(guildInfoOfficeCardViewModelList.Select(guildInfoOfficeCardViewModel => guildInfoOfficeCardViewModel.UpdateObservable)).Subscribe(UpdateList);
        }

        public List<IGuildInfoOfficeCardViewModel> GuildInfoOfficeCardViewModelList { get; }

        /// <summary>
        /// カード一覧を更新する
        /// </summary>
        private void UpdateList(IGuildInfoOfficeCardViewModel guildInfoOfficeCardViewModel)
        {
            var trasition = PageRouter.Instance.GetTransition<GuildInformationOfficeTransition>();
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            Observable.FromCoroutine(trasition.LoadAsync).Subscribe(x =>
            {
                // Runs only after LoadAsync has finished, so the models are bound from loaded
                // data.
                trasition.BindLoadedModels();
                LoadingShortTransition.EndLoading(shortLoadingObject);
            });
        }
    }
}
