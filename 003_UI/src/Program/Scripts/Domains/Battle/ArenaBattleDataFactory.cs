/*
 * Turns a BeginMatchResult protobuf into ArenaBattleData. MakeAsError handles failed results that
 * carry an error. Make handles successful ones: it sets the shared battle seed, builds the waves
 * and resource list through WaveBuilder, and takes both leader units for the player infos. The two
 * methods split cases so each returns one kind of ArenaBattleData.
 */
using App.Models;
using System.Linq;
using BattleStage.Scripts.Domain;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Utils;
using System.Collections.Generic;
using UI.Scripts.PageTransitions.Battle;
using Error = Program.Scripts.Domains.Errors.Error;

namespace Program.Scripts.Domains.Battle
{
    public class ArenaBattleDataFactory
    {
        public static ArenaBattleData MakeAsError(BeginMatchResult protobuf)
        {
            // Returns null for a successful result or a missing error, so callers must check which
            // case applies first.
            if (protobuf.isSuccess || protobuf.error == null)
            {
                return null;
            }

            var error = protobuf.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            var domainError = new Error(code, message, id);

            return new ArenaBattleData(domainError);
        }

        public static ArenaBattleData Make(BeginMatchResult protobuf)
        {
            var isSuccess = protobuf.isSuccess;
            // Only a failure that carries an error object throws. A failure without one still goes
            // on to be built as a normal match.
            if (!isSuccess && protobuf.error != null)
            {
                throw new System.ArgumentException("Error result. use MakeAsError instead.");
            }

            // The matchID is cast to int to build the ProgressID.
            var matchId = new ProgressID((int)protobuf.matchID);
            var party = protobuf.party;
            var battleSeed = protobuf.battleSeed;
            // The global main seed is set before WaveBuilder is created and Build runs.
            BattleStage.Scripts.Domain.Random.SetMainSeed(battleSeed);
            var waveBuilder = new WaveBuilder(party, protobuf.waves);

            var waves = waveBuilder.Build();

            var resourceIdList = waveBuilder.GetResourceIdList();

            var playerInfo = new MatchPlayerInfo(protobuf.myself, waveBuilder.GetPlayerLeaderUnit());
            var rivalInfo = new MatchPlayerInfo(protobuf.opponent, waveBuilder.GetRivalLeaderUnit());

            var transit = new ArenaBattleTransitObject();

            return new ArenaBattleData(
                matchId,
                battleSeed,
                waves,
                resourceIdList,
                playerInfo,
                rivalInfo,
                transit);
        }

        public static ArenaBattleData Make(IEnumerable<BeginMatchResult> protobufs)
        {
            // Select is lazy, so only the first result is converted. An empty sequence makes First
            // throw InvalidOperationException.
            return protobufs.Select(Make).First();
        }
    }
}
