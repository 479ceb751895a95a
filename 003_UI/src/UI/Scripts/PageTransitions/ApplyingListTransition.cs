/*
 * Loads the guilds the player has applied to join and shows them as a sliding card list. LoadAsync
 * stores the entry list from the join request component, or shows a guild operation error popup if
 * the request fails. BindLoadedModels runs afterwards and turns each entry into a card view model
 * built from guild card data. It wraps the cards in a slide list and an applying list view model,
 * then binds that to the page's ApplyingListView.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Guild.JoinRequest;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Exceptions;
using UI.Scripts.Popup;
using UI.Scripts.PageViewModels.Guild.GuildInfoOffice;
using UI.Scripts.PageViewModels.Guild.GuildInfoOffice.EntryList;
using UI.Scripts.SubPage.Guild;
using UniRx;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// ギルド申請一覧ページのTransition
    /// </summary>
    public class ApplyingListTransition : CommonSubPageTransition
    {
        List<EntryInfoOfGuild> _entryInfoOfGuildList;

        public override IEnumerator LoadAsync()
        {
            // 加入申請情報取得
            yield return GuildJoinRequestForGameUserComponent.Instance.GetEntryList()
                .StartAsCoroutine(entryInfoOfGuildList =>
                    {
                        _entryInfoOfGuildList = entryInfoOfGuildList;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                    });
        }

        public override void BindLoadedModels()
        {
            // 申請カードViewModel リスト
            List<GuildApplyingCardViewModel> listApplyingCardViewModel =
                _entryInfoOfGuildList.Select(entryInfoOfGuild =>
                    {
                        // ギルドカードのデータ
                        var guildCardDataViewModel = new GuildCardDataViewModel(entryInfoOfGuild);

                        return new GuildApplyingCardViewModel(guildCardDataViewModel, entryInfoOfGuild);
                    })
                    .ToList();
            // スライドリスト
            var slideListDynamicGuildViewModel = 
                new SlideListGuildViewModel(listApplyingCardViewModel);
            // 申請ViewModel
            var applyingListViewModel = 
                new ApplyingListViewModel(slideListDynamicGuildViewModel);

            var applyingListView = _pageInstance.gameObject.GetComponent<ApplyingListView>();
            applyingListView.Bind(applyingListViewModel);
        }
    }
}
