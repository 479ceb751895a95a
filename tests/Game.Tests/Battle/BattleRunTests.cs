using System.Linq;
using App.Models;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Timeline;
using Program.Scripts.Domains.Battle;
using UniRx;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Battle
{
    [CollectionDefinition("engine loop", DisableParallelization = true)]
    public class EngineLoopCollection
    {
    }

    [Collection("engine loop")]
    public class BattleRunTests
    {
        private const string STRIKE = "{\"type\": \"active\", \"name\": \"Strike\", \"explanation\": \"Hits one enemy.\", \"element\": 6, \"recastTurn\": 0, \"targetSelector\": {\"description\": \"one enemy\", \"source\": {\"type\": \"TargetSource_Unit\", \"arguments\": {\"opponent\": true, \"fellow\": false, \"self\": false}}, \"filters\": [{\"type\": \"TargetFilter_DeploySlot\", \"arguments\": {\"deployed\": true}}, {\"type\": \"TargetFilter_Existence\", \"arguments\": {\"exist\": true}}, {\"type\": \"TargetFilter_HateWeightedRandom\", \"arguments\": {\"count\": 1}}]}, \"effectSet\": [{\"id\": 11, \"description\": \"damage\", \"category\": \"Damage\", \"categoryTags\": \"AttackDamage\", \"targetSelector\": null, \"behaviours\": [{\"description\": \"attack damage\", \"trigger\": {\"type\": \"Factory_OnUseHandler\", \"arguments\": null}, \"filters\": [], \"parts\": [{\"type\": \"Behaviour_AttackDamage\", \"arguments\": {\"quantity\": 100, \"hitCount\": 1, \"element\": 6}}]}], \"persistentState\": null, \"accuracy\": 1.0, \"priority\": 0, \"isdelay\": false}], \"evaluators\": [{\"description\": \"auto\", \"testers\": [], \"priority\": 0, \"weight\": 30.0, \"advanced\": []}]}";

        private static BattleCharacter Character(string resourceId, uint hp, uint attack, uint defence, uint agility)
        {
            var c = new BattleCharacter
            {
                resourceID = resourceId,
                name = resourceId,
                eponym = resourceId,
                element = CharacterGroupMaster.Element.NORMAL,
                unitType = CharacterGroupMaster.UnitType.ATTACKER,
                level = 1,
                status = new CharacterStatus { hp = hp, attack = attack, defence = defence, agility = agility, hate = 100, unitChageTime = 0 },
                skill = new App.Models.Skill { id = 1, body = STRIKE },
            };
            return c;
        }

        private static BattleParty Party(params BattleCharacter[] members)
        {
            var m = members.Concat(Enumerable.Repeat<BattleCharacter>(null, 6)).ToArray();
            return new BattleParty
            {
                formation = new BattleFormation { member1 = m[0], member2 = m[1], member3 = m[2], member4 = m[3], member5 = m[4], member6 = m[5] }
            };
        }

        /// <summary>
        /// A two-wave quest battle built from the server's messages as the battle page builds it, handed
        /// to the battle controller, and its first wave started by the wave controller on the first frame.
        /// The run stops there: the avatars' attack presentation waits on SpriteStudio user-data cues
        /// that the stand-in does not fire, so the turns can't be played through the views.
        /// </summary>
        [Fact]
        public void QuestBattleFromServerMessagesStartsItsFirstWaveWithTheTimelineByAgility()
        {
            var result = new BeginBattleResult { progressId = 1, battleSeed = 7, party = Party(Character("chara_101", 3000, 400, 100, 90), Character("chara_102", 2500, 400, 100, 150)) };
            result.battle = new App.Models.Battle();
            result.battle.waves.Add(new App.Models.Wave { step = 0, party = Party(Character("enemy_1", 300, 50, 50, 120)), background = "bg_1", bgmID = "" });
            result.battle.waves.Add(new App.Models.Wave { step = 1, isBoss = true, party = Party(Character("enemy_2", 400, 50, 50, 50)), background = "bg_1", bgmID = "" });
            CharacterUnitFactory.UnitID = 1;
            var data = QuestBattleDataFactory.Make(result);

            BattleController controller = null;
            EngineLoop.Build(() =>
            {
                // The battle scene as the start builds it: the sound player every scene holds, the stage,
                // and the battle page with its UI parts.
                new GameObject("SoundPlayer").AddComponent<global::UI.Scripts.Sound.SoundPlayer>();
                global::Start.Scenes.BuildBattleStage();
                controller = Object.Instantiate(global::Start.Scenes.BattlePage()).GetComponent<BattleController>();
            });
            Assert.NotNull(global::UI.Scripts.Sound.SoundPlayer.Instance.SoundManager);
            var avatars = data.ResourceIdList.Select(global::Start.Scenes.Avatar).ToList();
            controller.Initialize(data, avatars);
            EngineLoop.RunFrame();

            // Each wave is a prologue, a scenario and an in-wave scheduler; the first wave is the one set up.
            Assert.Equal(6, data.Waves.Count);
            Assert.True(controller.IsFirstWave);
            var model = controller.Model;
            Assert.Equal(new[] { 3000, 2500 }, model.PlayerParty.GetAllUnits().Select(u => (int)u.Status.HP).ToArray());
            Assert.Equal(300, model.EnemyParty.TotalHP);
            // The fastest unit of both sides acts first.
            var next = TimelineModel.Instance.PeekNext();
            Assert.Equal("chara_102", next.Unit.MasterData.Name);
        }

        /// <summary>
        /// A unit hit down to 20 % and healed to 50 % right after: its HP gauge ends at 50 %, the later rate.
        /// </summary>
        [Fact]
        public void HpGaugeHitThenHealedEndsAtTheHealedRate()
        {
            var go = new GameObject("HpGauge");
            var image = go.AddComponent<UnityEngine.UI.Image>();
            var gauge = go.AddComponent<global::UI.Scripts.Parts.BattleUnitHpGauge>();
            EngineLoop.RunFrame();

            gauge.UpdateHPGaugeByRate(0.2f).Subscribe();
            EngineLoop.RunFrame();
            gauge.UpdateHPGaugeByRate(0.5f).Subscribe();
            EngineLoop.RunFrames(60);

            Assert.Equal(0.5f, image.fillAmount, 3);
            Object.Destroy(go);
        }
    }
}
