/*
 * Holds the my-guild member cards and produces sorted copies. Sort gets comparers for the chosen
 * SortGuildType from GuildMemberSortComparerFactory, chains them with ThenBy, and orders the cards
 * ascending or descending by that combined comparer. It returns a new model and leaves this
 * instance's list untouched.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using Program.Scripts.Utils;
using SortOrder = UI.Scripts.UIEnum.SortOrder;

namespace UI.Scripts.PageViewModels.Guild.MyGuild
{
    /// <summary>
    /// ギルドカードの一覧
    /// </summary>
    public class SlideListGuildMemberViewModel : ISlideListGuildMemberViewModel
    {
        public SlideListGuildMemberViewModel(List<IMyGuildMemberCardViewModel> myGuildMemberCardList)
        {
            MyGuildMemberCardList = myGuildMemberCardList;
        }
        
        
        public List<IMyGuildMemberCardViewModel> MyGuildMemberCardList { get;}

        public ISlideListGuildMemberViewModel Sort(SortGuildType sortGuildType, SortOrder sortOrder)
        {
            var comparers = GuildMemberSortComparerFactory.Make(sortGuildType);
            IEnumerable<IMyGuildMemberCardViewModel> list = null;
            
            switch (sortOrder)
            {
                case SortOrder.Ascending:
                    // The key selector is the card itself, so the chained comparer decides the
                    // whole order, and because OrderBy is stable, cards equal under every comparer
                    // keep their current relative order.
                    list = MyGuildMemberCardList.OrderBy((x) => x, comparers.ThenBy());
                    break;
                case SortOrder.Descending:
                    list = MyGuildMemberCardList.OrderByDescending((x) => x, comparers.ThenBy());
                    break;
            }

            // ToList runs the deferred ordering immediately, so the new model holds a fixed
            // snapshot of the sorted cards.
            var guildMemberList = list.ToList();
            return new SlideListGuildMemberViewModel(guildMemberList);
        }
    }
}
