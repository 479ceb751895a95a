/*
 * A guild card list. ListType selects between requesting cards and scout cards, and a stream
 * signals updates.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface ISlideListGuildViewModel
    {
        SlideListGuildCardType ListType { get; }
        List<IGuildApplyingCardViewModel> RequestingCardList { get; }
        List<IGuildScoutCardViewModel> ScoutCardList { get; }
        /// <summary>
        /// Signals the view to redraw after the card lists change.
        /// </summary>
        IObservable<Unit> UpdateObservable { get; }
    }
}
