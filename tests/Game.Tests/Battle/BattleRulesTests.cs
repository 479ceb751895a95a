using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using App.Models;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Timeline;
using Program.Scripts.Domains.Battle;
using Script.Debug.Skills.Prototypes;
using SimpleJSON;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Battle
{
    /// <summary>
    /// The battle's rules as the game's domain runs them, without the avatars: a battle built from the
    /// server's messages, then its turns played as the in-wave scheduler plays them, each action through
    /// its Process (the model's part) and never its animation.
    /// </summary>
    [Collection("engine loop")]
    public class BattleRulesTests : System.IDisposable
    {
        private const string ONE_OPPONENT = "{\"source\": {\"type\": \"TargetSource_Unit\", \"arguments\": {\"opponent\": true, \"fellow\": false, \"self\": false}}, \"filters\": [{\"type\": \"TargetFilter_DeploySlot\", \"arguments\": {\"deployed\": true}}, {\"type\": \"TargetFilter_Existence\", \"arguments\": {\"exist\": true}}, {\"type\": \"TargetFilter_HateWeightedRandom\", \"arguments\": {\"count\": 1}}]}";

        private const string ON_USE = "{\"type\": \"Factory_OnUseHandler\", \"arguments\": null}";

        // A skill on one opponent with one effect set of the given category, parts, persistent state, trigger and tags.
        private static string Skill(string name, int recastTurn, string category, string parts, string persistentState = "null", string trigger = ON_USE, string tags = "") =>
            "{\"type\": \"active\", \"name\": \"" + name + "\", \"element\": 6, \"recastTurn\": " + recastTurn + ", \"targetSelector\": " + ONE_OPPONENT +
            ", \"effectSet\": [{\"id\": 1, \"category\": \"" + category + "\", \"categoryTags\": \"" + tags + "\", \"behaviours\": [{\"trigger\": " + trigger + ", \"filters\": [], \"parts\": [" + parts +
            "]}], \"persistentState\": " + persistentState + ", \"accuracy\": 1.0}], \"evaluators\": [{\"testers\": [], \"priority\": \"Normal\", \"weight\": 1.0}]}";

        private static string Attack(string name, float quantity, int recastTurn = 0) =>
            Skill(name, recastTurn, "Damage", "{\"type\": \"Behaviour_AttackDamage\", \"arguments\": {\"quantity\": " + quantity.ToString(CultureInfo.InvariantCulture) + ", \"hitCount\": 1, \"element\": 0}}");

        private static BattleCharacter Character(string id, uint hp, uint attack, uint defence, uint agility, params string[] skills)
        {
            var c = new BattleCharacter
            {
                resourceID = id, name = id, eponym = id, level = 1,
                element = CharacterGroupMaster.Element.NORMAL,
                unitType = CharacterGroupMaster.UnitType.ATTACKER,
                status = new CharacterStatus { hp = hp, attack = attack, defence = defence, agility = agility, hate = 100 },
            };
            for (var i = 0; i < skills.Length; i++) c.activeSkills.Add(new App.Models.Skill { id = i + 1, body = skills[i] });
            return c;
        }

        private static BattleParty Party(BattleCharacter member) =>
            new BattleParty { formation = new BattleFormation { member1 = member } };

        /// <summary>
        /// The battle page's work up to the first frame of the battle scene (as BattleRunTests does it).
        /// </summary>
        private static QuestBattleData StartBattle(BattleCharacter hero, params BattleCharacter[] foes)
        {
            // The battle page makes the battle's data before the battle scene is there.
            LeaveBattleScene();
            var result = new BeginBattleResult { progressId = 1, battleSeed = 7, party = Party(hero), battle = new App.Models.Battle() };
            for (var i = 0; i < foes.Length; i++)
            {
                result.battle.waves.Add(new App.Models.Wave { step = i, party = Party(foes[i]), background = "bg_1", bgmID = "" });
            }
            CharacterUnitFactory.UnitID = 1;
            var data = QuestBattleDataFactory.Make(result);
            BattleController controller = null;
            EngineLoop.Build(() =>
            {
                if (global::UI.Scripts.Sound.SoundPlayer.Instance == null)
                {
                    new GameObject("SoundPlayer").AddComponent<global::UI.Scripts.Sound.SoundPlayer>();
                }
                global::Start.Scenes.BuildBattleStage();
                controller = Object.Instantiate(global::Start.Scenes.BattlePage()).GetComponent<BattleController>();
            });
            // The title's music has made the sound manager before any battle.
            Assert.NotNull(global::UI.Scripts.Sound.SoundPlayer.Instance.SoundManager);
            controller.Initialize(data, data.ResourceIdList.Select(global::Start.Scenes.Avatar).ToList());
            EngineLoop.RunFrame();
            return data;
        }

        /// <summary>
        /// The battle scene's objects go as the scene unloads (the controller's OnDestroy ends the battle's
        /// observers); the sound player stays, as it does in the game.
        /// </summary>
        private static void LeaveBattleScene()
        {
            foreach (var root in new[] { "BattleView(Clone)", "stage_cam", "BackGround" }.Select(GameObject.Find).Where(go => go != null))
            {
                Object.DestroyImmediate(root);
            }
        }

        public void Dispose()
        {
            LeaveBattleScene();
        }

        /// <summary>
        /// One turn as InWaveScheduler runs its phases (turn begin, sudden attack, main action, counter and
        /// additional attack, turn end), with the timeline's next unit acting through its action's Process.
        /// Returns the unit that acted, or null when no turn starts.
        /// </summary>
        private static CharacterUnit PlayTurn()
        {
            if (!ModelRoot.Director.NextTurn())
            {
                return null;
            }
            var turn = TurnSituation.Current;
            turn.ProceedPhase();
            EventCenter.Fire(new Event_TurnBegin(turn));
            turn.UpdateExtraStatusOnTurnBegining();
            while (turn.ProceedPhase() != BattlePhase.MainTurnAction)
            {
            }
            var unit = TimelineModel.Instance.Dequeue().Unit;
            new PhaseTask(PhaseTask.PhaseTaskType.SKILL, unit, null).MakeAction().Process();
            while (turn.ProceedPhase() != BattlePhase.EndTurn)
            {
            }
            turn.UpdateExtraStatusOnTurnBegining();
            EventCenter.Fire(new Event_BeforeTurnEnd(turn));
            return unit;
        }

        [Fact]
        public void AStrikeTakesAttackOverDefenceFromHpAndTheWaveIsWonWhenItsLastEnemyFalls()
        {
            // Damage = quantity * attack / (defence / 250 + 1), times a roll of 0.95..1.05, rounded up:
            // 1 * 500 / (250 / 250 + 1) = 250, so one strike takes 238..263.
            var data = StartBattle(Character("hero", 3000, 500, 250, 150, Attack("Strike", 1f)),
                Character("foe", 400, 100, 250, 10, Attack("Claw", 1f)),
                Character("boss", 400, 100, 250, 10, Attack("Claw", 1f)));
            var model = ModelRoot.Instance;
            var hero = model.PlayerParty.Leader;
            var foe = model.EnemyParty.Leader;

            Assert.Same(hero, PlayTurn());
            Assert.InRange(foe.Status.HP.Value, 400 - 263, 400 - 238);
            Assert.True(foe.Exists);

            Assert.Same(hero, PlayTurn());
            Assert.Equal(0, foe.Status.HP.Value);
            Assert.False(foe.Exists);
            // No turn starts while a side has no living unit; the first wave's scheduler ends it as won.
            Assert.Null(PlayTurn());
            Assert.True(data.Waves.OfType<InWaveScheduler>().First().IsWin);
        }

        [Fact]
        public void ARedStrikeOnAFoeOfNoElementTakesNeitherAdvantageNorDisadvantage()
        {
            var foe = Character("foe", 400, 100, 250, 10, Attack("Claw", 1f));
            foe.element = CharacterGroupMaster.Element.NONE;
            StartBattle(Character("hero", 3000, 500, 250, 150, Skill("Strike", 0, "Damage",
                "{\"type\": \"Behaviour_AttackDamage\", \"arguments\": {\"quantity\": 1, \"hitCount\": 1, \"element\": 1}}")), foe);

            Assert.Same(ModelRoot.Instance.PlayerParty.Leader, PlayTurn());
            Assert.InRange(ModelRoot.Instance.EnemyParty.Leader.Status.HP.Value, 400 - 263, 400 - 238);
        }

        [Fact]
        public void ADebuffLastsTwoTurnsOfItsTargetAndItsChangeIsUndoneWhenItEnds()
        {
            // The foe's only skill halves the hero's attack for 2 of the hero's own turns.
            const string weaken = "{\"type\": \"Behaviour_RateBuffDebuff\", \"arguments\": {\"rate\": -0.5, \"parameter\": \"Attack\"}}";
            const string twoTurns = "{\"statusInfo\": {\"name\": \"Weakened\", \"sortGroup\": \"Debuff\"}, \"expirators\": [{\"type\": \"StateExpirator_AtTurnCount\", \"arguments\": {\"turns\": 2}}]}";
            StartBattle(Character("hero", 3000, 500, 250, 150, Attack("Strike", 0.01f)),
                Character("foe", 99999, 100, 250, 10, Skill("Weaken", 0, "Debuff", weaken, twoTurns)));
            var hero = ModelRoot.Instance.PlayerParty.Leader;
            var foe = ModelRoot.Instance.EnemyParty.Leader;

            // The hero acts about ten times as often as the foe (ticks of 100 / agility): it acts until the
            // foe's first turn, and the two turns after it are the hero's.
            for (var i = 0; PlayTurn() != foe; i++)
            {
                Assert.True(i < 30);
                Assert.Equal(500f, hero.Status.Attack.Value);
            }
            Assert.Equal(250f, hero.Status.Attack.Value);

            Assert.Same(hero, PlayTurn());
            Assert.Equal(250f, hero.Status.Attack.Value);
            Assert.Single(hero.Status.PersistentStateCollection.GetActiveEffects());

            // Its second turn is its last: the debuff ends with that turn and the attack is whole again.
            Assert.Same(hero, PlayTurn());
            Assert.Equal(500f, hero.Status.Attack.Value);
            Assert.Empty(hero.Status.PersistentStateCollection.GetEffectList());
        }

        [Fact]
        public void AHateRaiseWithoutALastingStateAddsTheFormulasShareOnly()
        {
            // The foe's hate of 100 raised by a quantity of 0.5: 100 * 0.5 = 50 more.
            StartBattle(Character("hero", 3000, 500, 250, 150, Attack("Strike", 0.01f)), Character("foe", 99999, 100, 250, 10, Attack("Claw", 0.01f)));
            var foe = ModelRoot.Instance.EnemyParty.Leader;
            var hate = new Behaviour_Hate();
            hate.Initialize(JSON.Parse("{\"arguments\": {\"quantity\": 0.5}}"));

            hate.OnTriggered(new SkillBehaviour(new[] { hate }, null), null, foe);

            Assert.Equal(150f, foe.Status.Hate.Value);
        }

        [Fact]
        public void AStateTriggeredByItsHolderGivingAnEffectSetFiresOnTheHoldersOwnSkill()
        {
            // The foe marks the hero: while the mark lasts, each Claw the hero gives raises its hate by 100 * 0.5.
            const string onClaw = "{\"type\": \"Factory_OnTargetGiveEffectSetHandler\", \"arguments\": {\"categories\": \"Claw\"}}";
            const string twoTurns = "{\"statusInfo\": {\"name\": \"Marked\", \"sortGroup\": \"Debuff\"}, \"expirators\": [{\"type\": \"StateExpirator_AtTurnCount\", \"arguments\": {\"turns\": 2}}]}";
            var claw = Skill("Claw", 0, "Damage", "{\"type\": \"Behaviour_AttackDamage\", \"arguments\": {\"quantity\": 0.01, \"hitCount\": 1, \"element\": 0}}", tags: "Claw");
            StartBattle(Character("hero", 3000, 500, 250, 150, claw),
                Character("foe", 99999, 100, 250, 10, Skill("Mark", 0, "Debuff", "{\"type\": \"Behaviour_Hate\", \"arguments\": {\"quantity\": 0.5}}", twoTurns, onClaw)));
            var hero = ModelRoot.Instance.PlayerParty.Leader;
            var foe = ModelRoot.Instance.EnemyParty.Leader;

            for (var i = 0; PlayTurn() != foe; i++)
            {
                Assert.True(i < 30);
            }
            Assert.Equal(100f, hero.Status.Hate.Value);

            Assert.Same(hero, PlayTurn());
            Assert.Equal(150f, hero.Status.Hate.Value);
        }

        [Fact]
        public void AnEffectSetPrefabAndItsCopyExportIdsOfTheirOwn()
        {
            var tags = typeof(PrototypeEffectSet).GetField("_categoryTags", BindingFlags.Instance | BindingFlags.NonPublic);
            int Id(PrototypeEffectSet set)
            {
                tags.SetValue(set, new List<string>());
                return JSON.Parse(set.ToJson(false))["id"].AsInt;
            }
            var burn = new GameObject("Burn").AddComponent<PrototypeEffectSet>();
            var id = Id(burn);
            var copy = Object.Instantiate(burn.gameObject).GetComponent<PrototypeEffectSet>();

            Assert.NotEqual(0, id);
            Assert.NotEqual(id, Id(copy));
            Assert.Equal(id, Id(burn));
            Object.DestroyImmediate(burn.gameObject);
            Object.DestroyImmediate(copy.gameObject);
        }

        [Fact]
        public void TwoTargetFiltersOfOneTypeEachExportTheirOwnSettings()
        {
            var selector = new GameObject("Selector").AddComponent<PrototypeTargetSelector>();
            var first = new TF_HateWeightedRandom();
            typeof(TF_HateWeightedRandom).GetField("_count", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(first, 3);
            selector._filters = new PrototypeTargetFilter[] { first, new TF_HateWeightedRandom() };
            var node = new CustomizerNode_TargetSelector();
            node.UpdateChildren(selector);

            var filters = JSON.Parse(selector.ToJson(false, node))["filters"];

            Assert.Equal(new[] { 3, 1 }, new[] { filters[0]["arguments"]["count"].AsInt, filters[1]["arguments"]["count"].AsInt });
            Object.DestroyImmediate(selector.gameObject);
        }

        [Fact]
        public void AutoPlayUsesAReadySkillAndTheBasicAttackWhileItRecasts()
        {
            // Smash recasts for 2 turns of the battle: used on turn 1, usable again on turn 3.
            StartBattle(Character("hero", 3000, 500, 250, 150, Attack("Strike", 0.01f), Attack("Smash", 0.02f, recastTurn: 2)),
                Character("foe", 99999, 100, 250, 10, Attack("Claw", 0.01f)));
            BattleController.Instance.BattleOptionModel.EnableAuto.Property.Value = true;
            var hero = ModelRoot.Instance.PlayerParty.Leader;

            var used = Enumerable.Range(0, 3).Select(_ =>
            {
                Assert.Same(hero, PlayTurn());
                return TurnSituation.Current.TurnAction.ActiveSkill.Skill.Name;
            }).ToArray();

            Assert.Equal(new[] { "Smash", "Strike", "Smash" }, used);
        }
    }
}
