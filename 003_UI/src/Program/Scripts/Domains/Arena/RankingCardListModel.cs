/*
 * Holds arena ranking cards sorted by rank.
 */
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Arena
{
    public class RankingCardListModel
    {
        public IEnumerable<ArenaCardModel> ArenaListCardModelList { get; private set; }
        public RankingCardListModel(List<ArenaCardModel> arenaListCardViewModelList)
        {
            // OrderBy is stable, so cards with equal Rank keep their input order. ToList snapshots
            // the result, so later changes to the passed list do not show here.
            ArenaListCardModelList = arenaListCardViewModelList.OrderBy(x => x.Rank).ToList();
        }
    }
}
