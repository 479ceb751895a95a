/*
 * Turns a player party and a list of wave protobufs into the flat sequence of IWave steps a battle
 * runs, plus the resource ids its units need. The constructor builds the player party and one
 * camera sequence from every wave's background; Build then converts each wave into a prologue, a
 * scenario and an in-wave scheduler, recording each enemy party as it goes. GetResourceIdList and
 * GetRivalLeaderUnit read those recorded enemy parties, so they depend on Build having run first.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using BattleStage.Scripts.Components.Camera;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using Program.Scripts.Domains.Character.Status;
using UI.Scripts.Popup;
using UnityEngine;

namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// 1個のパーティに対してのWaveを構成する
    /// </summary>
    public class WaveBuilder
    {
        private readonly List<App.Models.Wave> _waveListProtobuf;
        
        /// <summary>
        /// Filled only by MakeWave, one entry per built wave; calling Build again appends the same
        /// waves' parties again.
        /// </summary>
        private readonly List<BattleInitializeParty> _enemyParties = new List<BattleInitializeParty>();

        private readonly CameraSequence _cameraSequence;
        private readonly BattleInitializeParty _playerParty;

        public WaveBuilder(BattleParty playerParty, List<App.Models.Wave> waveList)
        {
            _playerParty = MakeBattleParty(playerParty);
            _waveListProtobuf = waveList;
            // Needs _waveListProtobuf set on the line above, since the camera sequence reads every
            // wave's background.
            _cameraSequence = MakeCameraSequence();
        }

        /// <summary>
        /// Total wave count; Build uses count minus one to spot the last step, and every prologue
        /// receives it.
        /// </summary>
        private int _maxWaveCount => _waveListProtobuf.Count;

        /// <summary>
        /// パーティー情報から、バトルウェーブを生成する
        /// </summary>
        public List<IWave> Build()
        {
            var list = new List<IWave>();

            // A single wave is both the start and the final wave, so it skips the step checks
            // below.
            if (_waveListProtobuf.Count == 1)
            {
                list.AddRange(MakeWave(_waveListProtobuf.First(), true, WaveProgressType.Start));

                return list;
            }

            foreach (var waveProtobuf in _waveListProtobuf)
            {
                // With several waves, step 0 starts the battle and step count-1 is final; e.g.
                // steps 0, 1, 2 give Start, Continue, Continue with the last flagged final, 9
                // IWave entries in all. A step outside that range is built as a middle wave.
                if (waveProtobuf.step == 0)
                {
                    list.AddRange(MakeWave(waveProtobuf, false, WaveProgressType.Start));
                    continue;
                }

                if (waveProtobuf.step == _maxWaveCount - 1)
                {
                    list.AddRange(MakeWave(waveProtobuf, true, WaveProgressType.Continue));
                    continue;
                }

                list.AddRange(MakeWave(waveProtobuf, false, WaveProgressType.Continue));
            }

            return list;
        }

        /// <summary>
        /// 必要なリソースのリストを作る必要が出来たのでここに実装する
        /// </summary>
        public List<string> GetResourceIdList()
        {
            var list = new List<string>();
            // Ids are de-duplicated within the player party and within all enemy parties together,
            // but not across the two, so an id used on both sides appears twice; player ids come
            // first.
            var playerMapped =
                _playerParty.PartyMembers.Where(x => x != null).Select(x => x.ResourceID.Value).Distinct();
            var enemyMapped = _enemyParties.SelectMany(parties =>
                parties.PartyMembers.Where(x => x != null).Select(x => x.ResourceID.Value)).Distinct();
            
            list.AddRange(playerMapped);
            list.AddRange(enemyMapped);

            return list;
        }

        public BattleUnitInitializeData GetPlayerLeaderUnit()
        {
            // Returns the first filled slot; throws when every slot is empty.
            return _playerParty.PartyMembers.First(x => x != null);
        }

        public BattleUnitInitializeData GetRivalLeaderUnit()
        {
            // Throws when Build has not run yet or the first enemy party has no units.
            return _enemyParties.First().PartyMembers.First(x => x != null);
        }

        private BattleStage.Scripts.Components.Camera.CameraSequence MakeCameraSequence()
        {
            var backgroundList = _waveListProtobuf.Select(x => x.background).ToList();

            return CreateCameraSequence(backgroundList);
        }

        private List<IWave> MakeWave(App.Models.Wave wave, bool finalWave, WaveProgressType progressType)
        {
            // Only the starting wave receives the player party; later waves pass null.
            var playerBattleParty = progressType == WaveProgressType.Start ? _playerParty : null;
            var enemyBattleParty = MakeBattleParty(wave.party);
            _enemyParties.Add(enemyBattleParty);

            // Every wave expands to three entries in this fixed order.
            return new List<IWave>
            {
                MakeWaveParty(playerBattleParty, enemyBattleParty, wave.isBoss, progressType, wave.bgmID),
                new BattleScenario(wave.battleScenarioID),
                new InWaveScheduler(finalWave, _cameraSequence),
            };
        }

        private IWave MakeWaveParty(
            BattleInitializeParty player,
            BattleInitializeParty enemy,
            bool isBoss,
            WaveProgressType progressType,
            string bgmID
        )
        {
            return new WavePrologue(
                player,
                enemy,
                _cameraSequence,
                _maxWaveCount,
                isBoss,
                progressType,
                bgmID)
            {
                PlayerFormation = PartyController.FormationSpec.NORMAL,
                EnemyFormation = PartyController.FormationSpec.NORMAL,
            };
        }

        private BattleInitializeParty MakeBattleParty(BattleParty partyData)
        {
            var list = new List<BattleUnitInitializeData>();

            // All six slots are added, empty ones as null, so list positions keep the formation
            // slot order; the object cast makes the check a plain reference comparison.
            BattleUnitInitializeData member1 =
                (object) partyData.formation.member1 != null
                    ? BattleUnitInitializeDataFactory.Make(partyData.formation.member1)
                    : null;
            list.Add(member1);

            var member2 = (object) partyData.formation.member2 != null
                ? BattleUnitInitializeDataFactory.Make(partyData.formation.member2)
                : null;
            list.Add(member2);

            var member3 = (object) partyData.formation.member3 != null
                ? BattleUnitInitializeDataFactory.Make(partyData.formation.member3)
                : null;
            list.Add(member3);

            var member4 = (object) partyData.formation.member4 != null
                ? BattleUnitInitializeDataFactory.Make(partyData.formation.member4)
                : null;
            list.Add(member4);

            var member5 = (object) partyData.formation.member5 != null
                ? BattleUnitInitializeDataFactory.Make(partyData.formation.member5)
                : null;
            list.Add(member5);

            var member6 = (object) partyData.formation.member6 != null
                ? BattleUnitInitializeDataFactory.Make(partyData.formation.member6)
                : null;
            list.Add(member6);

            try
            {
                var lv = 1; // マスター表記ではLv1からスタートで固定
                var mp = 1.0f; // ここは対応するのが難しいからこっちで。
                // The oracle assist follows the first filled slot's character type and element; an
                // all-empty formation makes First throw here.
                var leader = list.First(x => x != null);
                var model = new OracleAssist(
                    leader.CharacterUnit.MasterData.CharacterType,
                    leader.CharacterUnit.MasterData.Element,
                    lv,
                    mp
                );
            
                return new BattleInitializeParty(model, list);
            }
            catch (System.Exception e)
            {
                // The failure is logged and shown in an error popup, then rethrown so the caller
                // still sees it; errors from member conversion above are outside this try.
                UnityEngine.Debug.LogException(e);
                ErrorPopupController.ShowErrorPopup(new Exceptions.BattleInitializationException(e));
                throw;
            }
        }
        
        private static BattleStage.Scripts.Components.Camera.CameraSequence CreateCameraSequence(
            List<string> backgroundList)
        {
            var backGroundModel = new BackGroundModel(backgroundList);
            return new BattleStage.Scripts.Components.Camera.CameraSequence(backGroundModel);
        }
    }
}
