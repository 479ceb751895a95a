/*
 * Builds arena battle data from a bout start reply. MakeAsError and Make split the reply by
 * whether it carries an error.
 */
using System.Collections.Generic;
using App.Models;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Quest;
using UI.Scripts.PageTransitions.Battle;
using Error = Program.Scripts.Domains.Errors.Error;

namespace Program.Scripts.Domains.Battle
{
    public class BoutBattleDataFactory
    {
        /// <summary>
        /// Returns null when the reply has no error, so callers test this first and call Make only
        /// on null; otherwise it wraps the error's code, message and id.
        /// </summary>
        public static ArenaBattleData MakeAsError(BeginBoutResult protobuf)
        {
            if (protobuf.error == null)
            {
                return null;
            }

            App.Models.Error protoError = protobuf.error;
            string id = protoError.id;
            uint errorCode = protoError.code;
            string message = protoError.message;
            var error = new Error(errorCode, message, id);
            return new ArenaBattleData(error);
        }

        public static ArenaBattleData Make(BeginBoutResult protobuf, IBattleTransitObject transitObject)
        {
            if (protobuf.error != null)
            {
                throw new System.ArgumentException("Error result. use MakeAsError instead.");
            }

            var questID = new ProgressID(default(int));
            var orderData = protobuf.party;
            var battleSeed = protobuf.battleSeed;
            // As a side effect, sets the shared main seed from the reply before the waves are
            // built, which changes global random state for later code.
            BattleStage.Scripts.Domain.Random.SetMainSeed(battleSeed);
            var waveBuilder = new WaveBuilder(orderData, protobuf.waves);
            List<IWave> waves = waveBuilder.Build();
            List<string> extraResourceIds = waveBuilder.GetResourceIdList();
            // Both sides' leader units come from the same WaveBuilder that built the waves.
            var playerPlayerInfo = new MatchPlayerInfo(protobuf.myself, waveBuilder.GetPlayerLeaderUnit());
            var rivalPlayerInfo = new MatchPlayerInfo(protobuf.opponent, waveBuilder.GetRivalLeaderUnit());
            return new ArenaBattleData(questID, battleSeed, waves, extraResourceIds, playerPlayerInfo, rivalPlayerInfo, transitObject);
        }
    }
}
