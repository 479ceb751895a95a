using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using App.Models;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Timeline;
using Program.Scripts.Domains.Battle;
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
        /// that the stand-in does not fire, so the turns can't be played through the views yet.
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
                // The scene holds what every scene of the game holds that the battle uses: the sound player
                // (with the sound manager that the title's music made).
                new GameObject("SoundPlayer").AddComponent<global::UI.Scripts.Sound.SoundPlayer>();
                new GameObject("stage_cam").AddComponent<Camera>();
                Scene.Child(GameObject.Find("stage_cam"), "effect_retract_camera").AddComponent<Camera>();
                var go = new GameObject("BattleController");
                controller = go.AddComponent<BattleController>();
                Scene.WireAll(controller, 0);
            });
            Assert.NotNull(global::UI.Scripts.Sound.SoundPlayer.Instance.SoundManager);
            var avatars = data.ResourceIdList.Select(id => Scene.Prefab(id, typeof(BattleStage.Scripts.Avatar.Avatar))).ToList();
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
    }

    /// <summary>
    /// What the battle scene and its prefabs hold: every object reference a script serializes is set
    /// (a child or prefab carrying the component), as Unity reads them from the scene file.
    /// </summary>
    internal static class Scene
    {
        private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // What the scene's prefab fields (GameObject fields and node factories) hold, by field name:
        // the scripts their users take from them.
        private static readonly Dictionary<string, Type[]> PrefabScripts = new Dictionary<string, Type[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "BattleTimelinePrefab", new[] { typeof(Animator), typeof(global::UI.Scripts.Parts.BattleTimeline) } },
            { "unitPrefab", new[] { typeof(BattleStage.Scripts.Controller.BattleUnit) } },
            { "BattleActiveSkillButtonGroupPrefab", new[] { typeof(global::UI.Scripts.Parts.Battle.ActiveSkillButtonGroupView) } },
            { "battleOracleAssistButtonGroupPrefab", new[] { typeof(global::UI.Scripts.Parts.Battle.OracleAssistButtonGroupView) } },
            { "battleUnitStatusPlayer", new[] { typeof(Animator), typeof(CanvasGroup), typeof(global::UI.Scripts.Parts.BattleUnitStatus) } },
            { "battleUnitStatusOpponent", new[] { typeof(Animator), typeof(CanvasGroup), typeof(global::UI.Scripts.Parts.BattleUnitStatus) } },
            { "IconGroup", new[] { typeof(global::UI.Scripts.Parts.BattleUnitStatusIconGroup) } },
            { "gaugeBorderAnimationNode", new[] { typeof(global::UI.Scripts.Parts.Battle.OracleAssistGaugeImageView) } },
            { "oracleAssistAnimationPrefab", new[] { typeof(global::UI.Scripts.Parts.Battle.BattleUiAnimationOracleAssistView) } },
            { "interruputAttackAnimationPrefab", new[] { typeof(Animator) } },
            { "skillNameFramePrefab", new[] { typeof(global::UI.Scripts.Parts.Battle.BattleUiAnimationSkillNameFrameView) } },
            { "skillCutInPrefab", new[] { typeof(global::UI.Scripts.Parts.Battle.BattleUiAnimationSkillCutInView) } },
            { "beforeBossAnimationPrefab", new[] { typeof(global::UI.Scripts.Parts.Battle.BattleUiAnimationBeforeBossView) } },
            { "BattleWinAnimationPrefab", new[] { typeof(Animator) } },
            { "BattleLoseAnimationPrefab", new[] { typeof(Animator) } },
            { "TapWaitAnimationPrefab", new[] { typeof(Animator) } },
            { "battleStatusFlyTextPrefab", new[] { typeof(global::UI.Scripts.Parts.BattleStatusFlyText.BattleStatusFlyText) } },
            { "battleHitFlyTextGroupPrefab", new[] { typeof(global::UI.Scripts.Parts.BattleHitFlyTextGroup) } },
            { "PauseButton", new[] { typeof(global::UI.Scripts.Parts.Battle.BattlePauseButtonView) } },
            { "BattleHeaderUiBase", new[] { typeof(global::UI.Scripts.Parts.Battle.BattleHeaderUiBasePveView) } },
            { "BattleHeaderGoldUiBase", new[] { typeof(global::UI.Scripts.Parts.Battle.BattleHeaderUiBasePveView) } },
            { "BattleTurnText", new[] { typeof(global::UI.Scripts.Parts.Battle.BattleTurnTextView) } },
            { "StatusDetailWindowPlayer", new[] { typeof(global::UI.Scripts.Parts.BattleStatusDetail.BattleStatusDetail) } },
            { "StatusDetailWindowOpponent", new[] { typeof(global::UI.Scripts.Parts.BattleStatusDetail.BattleStatusDetail) } },
            { "BattleActiveSkillTooltip", new[] { typeof(global::UI.Scripts.Parts.Battle.ActiveSkillTooltipView) } },
            { "BattleSpeedToggle", new[] { typeof(UnityEngine.UI.Toggle) } },
            { "BattleAutoToggle", new[] { typeof(UnityEngine.UI.Toggle) } },
            { "BattleSystemNotificationMessage", new[] { typeof(global::UI.Scripts.Parts.Battle.BattleSystemNotificationMessage) } },
            { "battleAnimationWaveNode", new[] { typeof(global::UI.Scripts.Parts.Battle.BattleUiAnimationWavePveView) } },
        };

        private static GameObject PrefabFor(string name, GameObject holder, int depth)
        {
            Type[] scripts;
            if (PrefabScripts.TryGetValue(name, out scripts))
            {
                foreach (var script in scripts) WireAll(holder.GetComponent(script) ?? holder.AddComponent(script), depth + 1);
            }
            return holder;
        }

        public static GameObject Child(GameObject parent, string name)
        {
            var t = parent.transform.Find(name);
            if (t != null) return t.gameObject;
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        public static GameObject Prefab(string name, params Type[] types)
        {
            var prefab = Resources.CreatePrefab(name);
            foreach (var type in types)
            {
                WireAll(prefab.GetComponent(type) ?? prefab.AddComponent(type), 0);
            }
            return prefab;
        }

        public static void WireAll(object target, int depth)
        {
            if (depth > 3) return;
            for (var type = target.GetType(); type != null && type.Assembly != typeof(Object).Assembly && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(FIELDS))
                {
                    if (field.IsStatic || field.IsInitOnly || !(field.IsPublic || field.IsDefined(typeof(SerializeField), true))) continue;
                    if (field.GetValue(target) != null && !(field.GetValue(target) is Object o && o == null)) continue;
                    var value = Blank(target as Component, field.FieldType, field.Name, depth);
                    if (value != null) field.SetValue(target, value);
                }
            }
        }

        private static object Blank(Component owner, Type type, string fieldName, int depth)
        {
            var name = fieldName.TrimStart('_');
            var isPrefab = name.IndexOf("Prefab", StringComparison.OrdinalIgnoreCase) >= 0 || owner == null;
            GameObject Holder() => isPrefab ? Resources.CreatePrefab(name) : Child(owner.gameObject, name);
            if (type == typeof(string)) return string.Empty;
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type == typeof(GameObject)) return PrefabFor(name, Holder(), depth);
            if (type == typeof(global::UI.Scripts.Utils.NodeFactory))
            {
                var factory = Holder().AddComponent<global::UI.Scripts.Utils.NodeFactory>();
                typeof(global::UI.Scripts.Utils.NodeFactory).GetField("Prefab", FIELDS).SetValue(factory, PrefabFor(name, Resources.CreatePrefab(name), depth));
                return factory;
            }
            if (type == typeof(Transform)) return Holder().transform;
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var go = Holder();
                var c = go.GetComponent(type) ?? go.AddComponent(type);
                WireAll(c, depth + 1);
                return c;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var asset = ScriptableObject.CreateInstance(type);
                WireAll(asset, depth + 1);
                return asset;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return Resources.Load("(blank)/" + name, type);
            }
            if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null && !typeof(IEnumerable).IsAssignableFrom(type))
            {
                var v = Activator.CreateInstance(type);
                WireAll(v, depth + 1);
                return v;
            }
            return null;
        }
    }
}
