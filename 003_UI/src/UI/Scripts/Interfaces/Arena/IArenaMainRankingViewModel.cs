/*
 * Arena ranking tab: three card lists (total, guild and friend), BP state, a guild membership
 * flag, a preparation button hook and a change stream.
 */
using Program.Scripts.Domains.GameUser;
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IArenaMainRankingViewModel
    {
        ISlideListKViewModel TotalRankingCardListViewModel { get; }
        BPModel BpModel { get; }
        bool IsBelongToGuild { get; }
        ISlideListKViewModel GuildRankingCardListViewModel { get; }
        ISlideListKViewModel FriendRankingCardListViewModel { get; }

        void OnClickArenaPreparationButton();
        IObservable<Unit> OnModelChanged();
    }
}
