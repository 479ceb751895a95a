/*
 * Quest battle data built by the QuestBattleData constructor, differing only in that its battle
 * type is Tutorial.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Battle;
using BattleStage.Scripts.Domain;

namespace Tutorial
{
    public class TutorialBattleData : QuestBattleData
    {
        public TutorialBattleData(
            ProgressID progressId,
            ulong battleSeed,
            int continueCount,
            List<IWave> waves,
            List<string> resourceIdList
        ) : base (progressId, battleSeed, continueCount, waves, resourceIdList)
        {
            // Assigned after the base constructor runs, so it replaces whatever type the base set.
            _type = BattleType.Tutorial;
        }
    }
}
