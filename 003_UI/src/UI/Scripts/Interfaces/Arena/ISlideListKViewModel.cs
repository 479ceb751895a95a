/*
 * Ranking list: a sequence of card models with a change stream for rebuilds.
 */
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    //アリーナプレイヤーのランキングデータのリストに使いたいインターフェース
    public interface ISlideListKViewModel
    {
        IEnumerable<IArenaListCardViewModel> ArenaListCardViewModelList { get; }
        IObservable<Unit> OnModelChanged();
    }
}
