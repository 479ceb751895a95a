/*
 * Chooses at most one pending voice line per party and plays it 1/15 s after the last accepted
 * request. The requesting unit's clip index always advances, even when its voice loses. A higher
 * priority number replaces the pending voice, an equal one replaces it on a coin flip, and a lower
 * one is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models;
using UnityEngine;
using UniRx;
using static UniRx.Observable;

namespace BattleStage.Scripts.Sound
{
    public class BattleVoiceRequest
    {
        /// <summary>
        /// Higher numbers win, so Victory and Result at 0 never replace a pending voice. Any type
        /// compared while a request is pending must be a key here, because the map is indexed
        /// directly.
        /// </summary>
        private static readonly Dictionary<VoiceType, int> _priorityMap = new Dictionary<VoiceType, int>()
        {
            {VoiceType.BattleStart, 1},
            {VoiceType.NormalAttack, 2},
            {VoiceType.CriticalAttack, 3},
            {VoiceType.CounterAttack, 4},
            {VoiceType.SuddenAttack, 4},
            {VoiceType.AdditionalAttack, 4},
            {VoiceType.DefeatedEnemy, 6},
            {VoiceType.Damage, 2},
            {VoiceType.Pinch, 3},
            {VoiceType.Block, 2},
            {VoiceType.Recovery, 2},
            {VoiceType.Revive, 3},
            {VoiceType.Death, 5},
            {VoiceType.Skill1, 6},
            {VoiceType.Skill2, 6},
            {VoiceType.NextWave, 6},
            {VoiceType.Victory, 0},
            {VoiceType.NarrowVictory, 1},
            {VoiceType.ContinueRevive, 6},
            {VoiceType.Result, 0},
            {VoiceType.SubToMain, 5},
            {VoiceType.SkillCutIn, 6},
            {VoiceType.Debuff, 4},
            {VoiceType.Continue, 1},
        };

        /// <summary>
        /// This is about 66.7 ms, the window in which later requests can still replace the pending
        /// one.
        /// </summary>
        private readonly TimeSpan _delayTime = TimeSpan.FromSeconds(1.0 / 15);

        private bool _isRequestExsit;
        private VoiceType _voiceType;
        private UnitID _unitId;
        private IDisposable _playevent;

        private readonly Dictionary<BattleUnit, BattleVoiceData> _unitVoiceMap = new Dictionary<BattleUnit, BattleVoiceData>();

        public BattleVoiceRequest()
        {
        }

        public void AddVoiceData(BattleUnit battleunit, VoiceSetting voicesetting)
        {
            if (!_unitVoiceMap.ContainsKey(battleunit))
            {
                _unitVoiceMap.Add(battleunit, null);
            }

            // Registering a unit again replaces its voice data, which also resets its clip set and
            // index.
            _unitVoiceMap[battleunit] = new BattleVoiceData(battleunit, voicesetting);
        }

        public void RequestVoicePlay(VoiceType voiceType, UnitID unitId)
        {
            // Request runs before the priority check, so a voice that is dropped still moves that
            // unit's clip index forward.
            GetVoiceData(unitId).Request(voiceType);

            // Example: with Death (5) pending, an incoming Damage (2) is dropped here.
            if (_isRequestExsit && _priorityMap[_voiceType] > _priorityMap[voiceType]) return;

            // 0, 1でランダムに取る
            var randomIndex = UnityEngine.Random.Range(0, 2);
            // Example: with CounterAttack pending and Debuff incoming (both 4), a draw of 0 keeps
            // the pending voice and a draw of 1 replaces it.
            if (_isRequestExsit && _priorityMap[_voiceType] == _priorityMap[voiceType] && randomIndex == 0) return;

            _isRequestExsit = true;

            _voiceType = voiceType;
            _unitId = unitId;

            // The old timer is cancelled so only the latest winner plays. The delay therefore
            // restarts from this request.
            _playevent?.Dispose();

            _playevent = Timer(_delayTime)
                .Subscribe(_ =>
                {
                    PlayVoice();
                    // The flag is cleared after playing, so the next request is accepted without
                    // comparison.
                    _isRequestExsit = false;
                });
        }

        private void PlayVoice()
        {
            GetVoiceData(_unitId).PlayVoice(_voiceType);
        }

        private BattleVoiceData GetVoiceData(UnitID unitid)
        {
            // First throws when no unit has this id. BattleVoiceJudgment checks IsExsist before
            // routing a request here.
            return _unitVoiceMap.First(x => x.Key.UnitID == unitid).Value;
        }

        public bool IsExsist(UnitID unitid)
        {
            return _unitVoiceMap.Any(x => x.Key.UnitID == unitid);
        }
    }
}
