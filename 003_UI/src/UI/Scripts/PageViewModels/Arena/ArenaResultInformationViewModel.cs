/*
 * Turns an end-of-battle result into the numbers shown on the arena result screen. A null model
 * yields all zeros but keeps the victory flag.
 */
using Program.Scripts.Domains.Arena;
using UI.Scripts.Interfaces.Arena;

namespace UI.Scripts.PageViewModels.Arena
{
    public class ArenaResultInformationViewModel : IArenaResultInformationViewModel
    {
        public ArenaResultInformationViewModel(
            EndBattleResultModel model
            , bool isVictory)
        {
            if (model == null)
            {
                HavingRankingPoint = 0;
                ResultRankingPoint = 0;
                ObtainPvpPoint = 0;
                IsVictory = isVictory;
                VictoryCount = 0;
                LoseCount = 0;
                return;
            }
            
            HavingRankingPoint = model.After.RankingPoint;
            // Signed change in ranking points over the battle. For example, before 1200 and after
            // 1230 gives 30, and a drop gives a negative number.
            ResultRankingPoint = model.After.RankingPoint - model.Before.RankingPoint;
            ObtainPvpPoint = model.PvPPoint;
            IsVictory = isVictory;
            VictoryCount = model.WinCount;
            LoseCount = model.LoseCount;
        }

        public int HavingRankingPoint { get; private set; }
        public int ResultRankingPoint { get; private set; }
        public int ObtainPvpPoint { get; private set; }
        public bool IsVictory { get; private set; }
        public int VictoryCount { get; private set; }
        public int LoseCount { get; private set; }
    }
}
