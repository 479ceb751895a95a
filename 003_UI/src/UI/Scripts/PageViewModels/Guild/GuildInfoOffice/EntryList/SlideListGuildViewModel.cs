/*
 * Holds the applying cards for the slide list and funnels each card's update requests into one
 * UpdateObservable, which the applying list listens to.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;
using UniRx;
using System.Linq;
using System.Collections.Generic;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice.EntryList
{
    public class SlideListGuildViewModel : ISlideListGuildViewModel
    {
        public SlideListGuildViewModel(List<GuildApplyingCardViewModel> requestingCardList)
        {
            // ToList copies the cards into a new list. Cards added later to the caller's list are
            // neither shown nor merged into the update stream below.
            RequestingCardList = requestingCardList.Cast<IGuildApplyingCardViewModel>().ToList();

            // The merged stream is built once from the cards present at construction. With an
            // empty list, it carries no updates.
            RequestingCardList.Select((IGuildApplyingCardViewModel guildApplyingCardViewMode) => {

                return guildApplyingCardViewMode.UpdateObservable;

            }).Merge().Subscribe(UpdateList);

        }

        public SlideListGuildCardType ListType
        {
            get
            {
                return SlideListGuildCardType.ApplyingList;
            }
        }

        public List<IGuildApplyingCardViewModel> RequestingCardList
        {
            get;
            private set;
        }

        public List<IGuildScoutCardViewModel> ScoutCardList
        {
            get;
            private set;
        }

        private readonly Subject<Unit> _updateObservable = new Subject<Unit>();
        public IObservable<Unit> UpdateObservable { get { return _updateObservable; } }

        public void UpdateList(Unit unit)
        {
            _updateObservable.OnNext(unit);
        }
    }
}
