/*
 * Turns a begin-battle protobuf into QuestBattleData, building the waves and the resource id list
 * through WaveBuilder.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Skill;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;

#endregion

namespace Program.Scripts.Domains.Battle
{
    public class QuestBattleDataFactory
    {
        public static QuestBattleData Make(BeginBattleResult protobuf)
        {
            var progressId = new ProgressID((int) protobuf.progressId);
            var playerParty = protobuf.party;
            var battleSeed = protobuf.battleSeed;
            // Sets the shared random main seed as a side effect, before the waves are built.
            BattleStage.Scripts.Domain.Random.SetMainSeed(battleSeed);
            var continueCount = protobuf.continueCount;

            var battle = protobuf.battle;
            
            // Build must run before GetResourceIdList, because enemy parties are only collected
            // while waves are built.
            var waveBuilder = new WaveBuilder(playerParty, battle.waves);
            var waves = waveBuilder.Build();
            var resourceIdList = waveBuilder.GetResourceIdList();

            return new QuestBattleData(
                progressId,
                battleSeed,
                continueCount,
                waves,
                resourceIdList);
        }

        public static QuestBattleData Make(IEnumerable<BeginBattleResult> protobufs)
        {
            // Select is lazy, so only the first element is converted; an empty sequence makes
            // First throw InvalidOperationException.
            return protobufs.Select(Make).First();
        }
    }
}
