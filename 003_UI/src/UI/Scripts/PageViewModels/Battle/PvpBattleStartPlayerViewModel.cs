/*
 * Supplies the name, guild, icons, arena class and ranking point of one PvP match player for the
 * battle start screen, reading each from the match info on every access.
 */
using Program.Scripts.Domains.Battle;
using UI.Scripts.Interfaces.Battle;

namespace UI.Scripts.PageViewModels.Battle
{
    public class PvpBattleStartPlayerViewModel : IPvpBattleStartPlayerViewModel
    {
        public PvpBattleStartPlayerViewModel(MatchPlayerInfo playerInfo)
        {
            _playerInfo = playerInfo;
        }

        public string UserIconResourceID
        {
            get { return _playerInfo.UserIconID; }
        }

        public string CharacterResourceID
        {
            get
            {
                // The character resource, title and name all come from the leader unit.
                return _playerInfo.LeaderUnit.ResourceID.Value;
            }
        }

        public int ArenaClassID
        {
            get { return _playerInfo.ArenaRankModel.ClassID.Value; }
        }

        public string GuildName
        {
            get
            {
                // A player outside any guild gets an empty string rather than the stored name.
                return _playerInfo.Guild.IsJoinedGuild ? _playerInfo.Guild.Name : string.Empty;
            }
        }

        public string UserName
        {
            get { return _playerInfo.PlayerName; }
        }

        public int RankingPoint
        {
            get {
                return _playerInfo.ArenaRankModel.RankingPoint;
            }
        }

        public string CrownName
        {
            get { return _playerInfo.LeaderUnit.CharacterUnit.MasterData.Eponym; }
        }

        public string CharacterName
        {
            get { return _playerInfo.LeaderUnit.CharacterUnit.MasterData.Name; }
        }

        /// <summary>
        /// Held by reference, so values reflect the match info at the time they are read.
        /// </summary>
        private readonly MatchPlayerInfo _playerInfo;
    }
}
