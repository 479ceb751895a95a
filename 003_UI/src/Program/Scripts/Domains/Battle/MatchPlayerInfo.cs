/*
 * Carries one side's arena profile for a match or bout: name, icon, arena rank, guild and leader
 * unit, read from a MatchPlayer protobuf.
 */
using App.Models;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Infrastructures.Factories.Guild;

namespace Program.Scripts.Domains.Battle
{
    public class MatchPlayerInfo
    {
        public MatchPlayerInfo(MatchPlayer matchPlayer, BattleUnitInitializeData leaderUnit)
        {
            PlayerName = matchPlayer.name;
            UserIconID = matchPlayer.icon;
            // Rank point and class ID are cast to int and wrapped. A MatchPlayer without rank data
            // throws NullReferenceException here.
            ArenaRankModel = new ArenaRankModel((int) matchPlayer.rank.rankingPoint,
                                                new ClassID((int) matchPlayer.rank.classID), 
                                                new ClassName(matchPlayer.rank.className));
            this.Guild = GuildFactory.Make(matchPlayer.guild);
            // The leader unit is passed in separately rather than read from matchPlayer.
            this.LeaderUnit = leaderUnit;
        }

        public string PlayerName { get; }
        public string UserIconID { get; }
        public ArenaRankModel ArenaRankModel { get; }
        public IGuild Guild { get; }
        
        
        public BattleUnitInitializeData LeaderUnit { get; }
        
    }
}
