/*
 * Builds a fixed tutorial battle from the data in a bound TutorialViewModel, loads the avatars and
 * oracle assist voice it needs, and hands them to the battle page. Bind must run before LoadAsync,
 * because BuildBattleData reads the view model. LoadAsync then fills the battle data, avatar list
 * and voice, which BindLoadedModels passes to BattleController and TutorialBattleController. Unit
 * data becomes character units, parties and up to two waves. A built-in attack-only skill is used
 * wherever a unit lacks a skill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Components.Camera;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.Battle;

namespace Tutorial
{
    public class TutorialBattleTransition : PageTransition, ITutorialPageTransition
    {
        [SerializeField]
        private AudioClip _preInstallBGM;

        /// <summary>
        /// Static, so every instance shares this counter and it keeps rising across battles. The
        /// post-increment in CreateUnit gives the first unit ID 1, the next ID 2, and so on.
        /// </summary>
        private static int _unitID = 1;
        
        // バトルで使用する音声リソース
        private AudioClip _oracleAssistVoice = null;
        
        // バトルデータ
        private IBattleInitializeData _questBattleData = null;

        // キャラクターのAvatar
        private List<GameObject> _avatarObjects = null;
        /// <summary>
        /// Distinct resource IDs of all player and enemy units. BuildBattleData fills it, and
        /// LoadAsync reads it to know which avatars to load.
        /// </summary>
        private List<string> _avatarResourceIdList = null;

        /// <summary>
        /// Set only through Bind, and must be non-null before LoadAsync runs.
        /// </summary>
        private TutorialViewModel _viewModel;

        /// <summary>
        /// スキル.
        /// ユニットが持っているスキルが無かった場合に使用.
        /// 通常攻撃のみを利用.
        /// </summary>
        private const string ATTACK_SKILL_JSON = "{\"type\":\"active\",\"name\":\"ダミーアタック\",\"explanation\":\"ダミー用の攻撃のみのスキル\",\"element\":6,\"recastTurn\":5,\"targetSelector\":{\"description\":\"標準的な敵単体ランダム選択のサンプル\",\"source\":{\"type\":\"TargetSource_Unit\",\"arguments\":{\"opponent\":true,\"fellow\":false,\"self\":false}},\"filters\":[{\"type\":\"TargetFilter_DeploySlot\",\"arguments\":{\"deployed\":true}},{\"type\":\"TargetFilter_Existence\",\"arguments\":{\"exist\":true}},{\"type\":\"TargetFilter_HateWeightedRandom\",\"arguments\":{\"count\":1}}]},\"effectSet\":[{\"id\":158916,\"description\":\"一時効果と継続効果に共通で最も基本的な情報\",\"category\":\"Damage\",\"categoryTags\":\"AttackDamage\",\"targetSelector\":null,\"behaviours\":[{\"description\":\"直接攻撃ダメージ\",\"trigger\":{\"type\":\"Factory_OnUseHandler\",\"arguments\":null},\"filters\":[],\"parts\":[{\"type\":\"Behaviour_AttackDamage\",\"arguments\":{\"quantity\":15,\"hitCount\":1,\"element\":6}}]}],\"persistentState\":null,\"accuracy\":1.0,\"priority\":NaN,\"isdelay\":false}],\"evaluators\":[{\"description\":\"<オートバトル時の選択条件判定モジュール>\",\"testers\":[],\"priority\":0,\"weight\":30.0,\"advanced\":[]}]}";

        public override IEnumerator LoadAsync()
        {
            // Randomの固定
            BattleStage.Scripts.Domain.Random.SetMainSeed((ulong)1);

            // Stays raised for the whole load and is cleared by the final Do once both loads have
            // finished.
            _loading.Value = true;

            // Must come before the avatar query, since it fills _avatarResourceIdList, which the
            // next statement reads.
            _questBattleData = BuildBattleData();

            // Starts one load per resource ID in parallel, waits for all of them with WhenAll, and
            // stores the results in _avatarObjects.
            var loadAvatars = _avatarResourceIdList
                .Select(BattleResourceLoader.LoadAvatar)
                .WhenAll()
                .Do(avatars => _avatarObjects = avatars.ToList())
                .AsUnitObservable();

            // Loads the voice only when none is cached yet, because Where filters out a cached
            // voice. FirstOrDefault then still emits one default value, so this branch always
            // completes with an item for the Merge below.
            var loadOracleAssistVoice = Observable
                .Return(_oracleAssistVoice)
                .Where(voice => voice == null)
                .SelectMany(_ => TutorialVoiceLoader.LoadOracleVoice().Do(voice => _oracleAssistVoice = voice))
                .AsUnitObservable()
                .FirstOrDefault();

            // 各ロードを並列にロードしていき、すべて終了したら終了
            yield return Observable
                .Merge(loadAvatars, loadOracleAssistVoice)
                .Last()
                .Do(_ => _loading.Value = false)
                .ToYieldInstruction();
        }

        /// <summary>
        /// Records which avatar resources are needed and builds the waves. The battle ID, leader
        /// value and starting battle point are all fixed at zero. Protected virtual, so a subclass
        /// can supply other data.
        /// </summary>
        protected virtual IBattleInitializeData BuildBattleData()
        {
            var data = _viewModel.BattleData;
            var battleId = new ProgressID(0);
            uint notLeader = 0;
            var startBattlePoint = 0;

            // Enemies is a sequence of groups, which Aggregate flattens into one sequence.
            // Example: characters A and B with enemy groups [B] and [C, one with an empty ID] give
            // [A, B, C]. Empty IDs are dropped and duplicates appear only once.
            _avatarResourceIdList = data.Characters
                .Concat(data.Enemies.Aggregate(Enumerable.Empty<UnitData>(),
                    (units, enemies) => units.Concat(enemies)))
                .Where(unit => !string.IsNullOrEmpty(unit.ResourceId))
                .Select(unit => unit.ResourceId)
                .Distinct()
                .ToList();

            var waves = CreateWaves(data);

            return new TutorialBattleData(battleId, notLeader, startBattlePoint, waves, null);
        }

        private List<IWave> CreateWaves(ITutorialBattleData data)
        {
            // Empty enemy groups are dropped, so waveCount counts only groups holding at least one
            // unit. Only that many backgrounds are taken.
            var partitionedEnemies = data.Enemies.Where(enemies => enemies.Any()).ToList();

            var waveCount = partitionedEnemies.Count;

            var enemyBackGround = new BackGroundModel(data.Backgrounds.Take(waveCount).ToList());

            var cameraSequence = new CameraSequence(enemyBackGround);

            var waves = new List<IWave>();

            // The first wave uses the first non-empty enemy group, or an empty party when none exist.
            var firstEnemies = partitionedEnemies.FirstOrDefault() ?? new List<UnitData>();
            // The first wave carries the player party and oracle assist and starts the battle. It
            // is flagged as a boss wave when any of its enemies is a boss.
            waves.Add(new TutorialWavePrologue(
                    CreatePlayerParty(data.Characters, data.OracleAssist),
                    CreateEnemyParty(firstEnemies),
                    cameraSequence,
                    waveCount, 
                    firstEnemies.Any(enemy => enemy.IsBoss),
                    WaveProgressType.Start,
                    data.BgmFile));

            // The first wave's scheduler gets false and the second wave's gets true. Each
            // prologue, scheduler and epilogue triple forms one wave.
            waves.Add(new InWaveScheduler(false, cameraSequence));
            waves.Add(new TutorialBattleWaveEpilogue());

            // With zero or one non-empty enemy group, the battle is a single wave.
            if (waveCount <= 1)
            {
                return waves;
            }

            // Reached only when two or more non-empty groups exist, so the filtered list has an index 1.
            var enemyData = partitionedEnemies[1];

            // The second wave has no player party and uses Continue. Only the first two groups
            // ever become waves. With three non-empty groups, both prologues are still told the
            // wave count is 3.
            waves = waves.
                Concat(new IWave[]
                {
                    new TutorialWavePrologue(null, CreateEnemyParty(enemyData), cameraSequence, waveCount, enemyData.Any(enemy => enemy.IsBoss), WaveProgressType.Continue, data.BgmFile),
                    new InWaveScheduler(true, cameraSequence),
                    new TutorialBattleWaveEpilogue()
                })
                .ToList();
            return waves;
        }

        /// <summary>
        /// Builds the player units together with the oracle assist. The enemy party below has no
        /// oracle.
        /// </summary>
        private BattleInitializeParty CreatePlayerParty(List<UnitData> playerDataList, OracleAssistData oracleAssistData)
        {
            var characters = playerDataList.Select(CreateCharacter).ToList();
            var oracleAssist = CreateOracle(oracleAssistData);
            return new BattleInitializeParty(oracleAssist, characters);
        }

        private BattleInitializeParty CreateEnemyParty(List<UnitData> enemyDataList)
        {
            var enemy = enemyDataList.Select(CreateEnemy).ToList();
            return new BattleInitializeParty(null, enemy);
        }

        /// <summary>
        /// A unit with no ResourceId yields null, and that null stays in the party list as an
        /// entry.
        /// </summary>
        private BattleUnitInitializeData CreateCharacter(UnitData unitData)
        {
            if (string.IsNullOrEmpty(unitData.ResourceId)) return null;

            var unit = CreateUnit(false, unitData);

            return new BattleUnitInitializeData(unit, unitData.ResourceId);
        }

        /// <summary>
        /// Same as CreateCharacter, except the unit is marked as an enemy.
        /// </summary>
        private BattleUnitInitializeData CreateEnemy(UnitData unitData)
        {
            if (string.IsNullOrEmpty(unitData.ResourceId)) return null;

            var unit = CreateUnit(true, unitData);

            return new BattleUnitInitializeData(unit, unitData.ResourceId);
        }

        /// <summary>
        /// Each Skills entry is a skill JSON string parsed by CreateSkill(string). A unit with no
        /// skills gets the built-in attack skill, so it always has at least one. The unit takes a
        /// fresh ID from the shared counter and an empty drop group with zero gold.
        /// </summary>
        private CharacterUnit CreateUnit(bool isEnemy, UnitData unitData)
        {
            var skillCapacity = unitData.Skills.Count == 0 ? 1 : unitData.Skills.Count;
            var skillMasters = unitData.Skills.Select(CreateSkill).ToList();

            // スキル未設定の対策
            if (skillMasters.Count == 0)
            {
                skillMasters.Add(CreateSkill());
            }

            var characterMaster = new CharacterMasterData(
                unitData.ResourceId,
                unitData.Name,
                unitData.Element,
                unitData.CharacterType,
                unitData.Eponym,
                0);

            var characterStatus = new PlainCharacterStatus
            {
                Level = unitData.Level,
                HP = unitData.Hp,
                Attack = unitData.Attack,
                Defence = unitData.Defence,
                Hate = unitData.Hate,
                BlockRate = unitData.BlockRate,
                CriticalAttackRate = unitData.CriticalAttackRate,
                CriticalDamageMultipleRate = unitData.CriticalDamageMultipleRate,
                AdditionalAttackRate = unitData.AdditionalAttackRate,
                SuddenAttackRate = unitData.SuddenAttackRate,
                CounterAttackRate = unitData.CounterAttackRate,
                Agility = unitData.Agility,
                BadStateAffectRate = unitData.BadStateAffectRate,
                BadStateResistRate = unitData.BadStateResistRate,
                EvadeRate = unitData.EvadeRate
            };
            
            var dropGroup = new DropGroup(new List<DropItem>(), new DropGold(0));
            
            return new CharacterUnit(new UnitID(_unitID++), characterMaster, skillMasters, characterStatus, dropGroup);
        }

        private ISkillMaster CreateSkill()
        {
            return CreateSkill(ATTACK_SKILL_JSON);
        }

        /// <summary>
        /// A null or empty string falls back to the attack-only skill. Every parsed skill gets
        /// master ID -1.
        /// </summary>
        private ISkillMaster CreateSkill(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return CreateSkill();
            }

            var skillMasterId = new SkillMasterID(-1);
            var parsedData = SimpleJSON.JSON.Parse(json);
            return new SkillParser().Parse(skillMasterId, parsedData);
        }

        private OracleAssist CreateOracle(OracleAssistData data)
        {
            return new OracleAssist(data.CharacterType, data.Element, data.Level, data.EffectValue);
        }

        /// <summary>
        /// Runs after loading. It gives the built battle data and avatars to the BattleController
        /// on the page instance, then initializes the tutorial controller singleton and hands it
        /// the voice. The view is found by the object name PagePrefabNode, so that object must
        /// exist with a TutorialView attached.
        /// </summary>
        public override void BindLoadedModels()
        {
            BattleController battle = _pageInstance.GetComponent<BattleController>();
            TutorialView tutorialView = GameObject.Find("PagePrefabNode").GetComponent<TutorialView>();

            battle.Initialize(_questBattleData, _avatarObjects);
            TutorialBattleController.Instance.Initialize();
            TutorialBattleController.Instance.OracleAssistVoice = _oracleAssistVoice;
            
            // モデルとのバインド
            tutorialView.Bind(_viewModel);
            tutorialView.SetBattleTogglesDisabledTexture();
        }

        /// <summary>
        /// Stores the view model that BuildBattleData reads and BindLoadedModels binds to the view.
        /// Call it before LoadAsync.
        /// </summary>
        public void Bind(TutorialViewModel viewModel)
        {
            _viewModel = viewModel;
        }
    }
}
