/*
 * Holds the scout cards for a guild slide list along with the list type the caller chose;
 * RequestingCardList keeps no stored data and returns a new empty list.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice.ScoutList
{
    /// <summary>
    /// 本実装物
    /// スカウト側及びスカウト管理で使われるスカウトカードのList
    /// </summary>
    public class SlideListGuildViewModel : ISlideListGuildViewModel
    {
        private readonly Subject<Unit> _updateObservable = new Subject<Unit>();

        /// <summary>
        /// Keeps the caller's list instance, so later changes to that list show up in
        /// ScoutCardList.
        /// </summary>
        public SlideListGuildViewModel(SlideListGuildCardType listType, List<IGuildScoutCardViewModel> scoutCardList)
        {
            ListType = listType;
            ScoutCardList = scoutCardList;
        }

        public List<IGuildApplyingCardViewModel> RequestingCardList => new List<IGuildApplyingCardViewModel>();

        public SlideListGuildCardType ListType { get; private set; }

        public List<IGuildScoutCardViewModel> ScoutCardList { get; private set; }

        public IObservable<Unit> UpdateObservable => _updateObservable;
    }
}
