/*
 * Holds one PvP player's header info: a live HP gauge plus the name, icon, class and ranking
 * values, which are copied once from the match data.
 */
using UI.Scripts.Interfaces.Battle;
using Program.Scripts.Domains.Battle;
using UniRx;

namespace UI.Scripts.PageViewModels.Battle
{
    public class BattlePvpUserInfoViewModel : IBattlePvpUserInfoViewModel
    {
        public BattlePvpUserInfoViewModel(MatchPlayerInfo playerInfo)
        {
            // Starts at 1.0, a full gauge. Only this property changes after construction.
            HpGaugeRate = new FloatReactiveProperty(1.0f);
            UserIconResourceId = playerInfo.UserIconID;
            UserName = playerInfo.PlayerName;
            // Takes the current Value of ClassID once, so later changes to the rank model don't
            // reach ClassId.
            ClassId = playerInfo.ArenaRankModel.ClassID.Value;
            RankingPoint = playerInfo.ArenaRankModel.RankingPoint;
        }

        public ReactiveProperty<float> HpGaugeRate { get; private set; }
        public string UserIconResourceId { get; private set; }
        public string UserName { get; private set; }
        public int ClassId { get; private set; }
        public int RankingPoint { get; private set; }
    }
}
