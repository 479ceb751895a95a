/*
 * A lazily created singleton that sends voice requests to one of two BattleVoiceRequest arbiters,
 * one for the player party and one for the enemy party. Initialize must run before the other
 * methods, because the two fields stay null until it does. Calling it again drops every unit
 * registered so far.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models;

namespace BattleStage.Scripts.Sound
{
    public class BattleVoiceJudgment
    {
        protected static BattleVoiceJudgment instance;

        private BattleVoiceRequest _playerParty;
        private BattleVoiceRequest _enemyParty;

        private BattleVoiceJudgment()
        {
        }

        public static BattleVoiceJudgment Instance => instance ?? (instance = new BattleVoiceJudgment());

        public void Initialize()
        {
            _playerParty = new BattleVoiceRequest();
            _enemyParty = new BattleVoiceRequest();
        }

        public void AddVoiceData(BattleUnit battleunit, VoiceSetting voicesetting)
        {
            // The party is chosen only by the unit's IsEnemy flag.
            var request = battleunit.IsEnemy ? _enemyParty : _playerParty;
            request.AddVoiceData(battleunit, voicesetting);
        }

        public void RequestVoicePlay(VoiceType voiceType, UnitID unitId)
        {
            // The player party is checked first. A unit id registered in neither party is ignored
            // without error.
            if (_playerParty.IsExsist(unitId))
            {
                _playerParty.RequestVoicePlay(voiceType, unitId);
            }
            else if (_enemyParty.IsExsist(unitId))
            {
                _enemyParty.RequestVoicePlay(voiceType, unitId);
            }
        }
    }
}
