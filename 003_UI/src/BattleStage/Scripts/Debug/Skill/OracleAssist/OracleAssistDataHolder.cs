/*
 * Keeps, for each of the five character types, an oracle assist skill prefab set in the inspector
 * and a hit effect loaded at startup. Start asks BattleResourceLoader for all five effects
 * together and stores each one as it arrives. Only after every load has finished does it call
 * HitEffectSeInitialize, which preloads the hit sounds each effect names. Until then the effect
 * getters return null. The subscription is tied to this component with AddTo, so it is disposed
 * when the component's GameObject is destroyed.
 */
using System;
using BattleStage.Scripts.Effect;
using DG.Tweening;
using Program.Scripts.Domains.Character;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Sound;
using UnityEngine;
using UniRx;

namespace BattleStage.Scripts.Debug.Skill.OracleAssist
{
    public class OracleAssistDataHolder : SingletonMonoBehaviour<OracleAssistDataHolder>
    {
        /// <summary>
        /// Filled in by Start, and null until its load delivers a value.
        /// </summary>
        private BattleViewAttackEffect _attackerOracleAssistHitEffectInfo = null;

        private BattleViewAttackEffect _defenderOracleAssistHitEffectInfo = null;

        private BattleViewAttackEffect _healerOracleAssistHitEffectInfo = null;

        private BattleViewAttackEffect _trickyOracleAssistHitEffectInfo = null;

        private BattleViewAttackEffect _balanceOracleAssistHitEffectInfo = null;

        /// <summary>
        /// Assigned in the inspector, one per character type, and returned by GetSkillPrefab.
        /// </summary>
        [SerializeField]
        private PrototypeActiveSkill _attackerOracleAssistPrefab = null;

        [SerializeField]
        private PrototypeActiveSkill _defenderOracleAssistPrefab = null;

        [SerializeField]
        private PrototypeActiveSkill _healerOracleAssistPrefab = null;

        [SerializeField]
        private PrototypeActiveSkill _trickyOracleAssistPrefab = null;

        [SerializeField]
        private PrototypeActiveSkill _balanceOracleAssistPrefab = null;

        public BattleViewAttackEffect GetHitEffectInfo(CharacterType type)
        {
            switch (type)
            {
                case CharacterType.Attacker:
                    return _attackerOracleAssistHitEffectInfo;

                case CharacterType.Defender:
                    return _defenderOracleAssistHitEffectInfo;

                case CharacterType.Healer:
                    return _healerOracleAssistHitEffectInfo;

                case CharacterType.Tricky:
                    return _trickyOracleAssistHitEffectInfo;

                case CharacterType.Balance:
                    return _balanceOracleAssistHitEffectInfo;
            }

            // Any value outside the five handled types logs an error and falls back to the
            // attacker entry instead of returning null.
            UnityEngine.Debug.LogError("不正なキャラクタータイプが入力されています");
            return _attackerOracleAssistHitEffectInfo;
        }

        public PrototypeActiveSkill GetSkillPrefab(CharacterType type)
        {
            switch (type)
            {
                case CharacterType.Attacker:
                    return _attackerOracleAssistPrefab;

                case CharacterType.Defender:
                    return _defenderOracleAssistPrefab;

                case CharacterType.Healer:
                    return _healerOracleAssistPrefab;

                case CharacterType.Tricky:
                    return _trickyOracleAssistPrefab;

                case CharacterType.Balance:
                    return _balanceOracleAssistPrefab;
            }

            // Same fallback as GetHitEffectInfo: an unknown type gets the attacker prefab.
            UnityEngine.Debug.LogError("不正なキャラクタータイプが入力されています");
            return _attackerOracleAssistPrefab;
        }

        private void Start()
        {
            // WhenAll emits only once all five sources have completed, so HitEffectSeInitialize
            // sees every field assigned; each Do callback runs earlier, as its own value arrives.
            Observable.WhenAll(
                BattleResourceLoader.LoadOracleAssistEffectData(CharacterType.Attacker).Do(x => _attackerOracleAssistHitEffectInfo = x),
                BattleResourceLoader.LoadOracleAssistEffectData(CharacterType.Defender).Do(x => _defenderOracleAssistHitEffectInfo = x),
                BattleResourceLoader.LoadOracleAssistEffectData(CharacterType.Healer).Do(x => _healerOracleAssistHitEffectInfo = x),
                BattleResourceLoader.LoadOracleAssistEffectData(CharacterType.Balance).Do(x => _balanceOracleAssistHitEffectInfo = x),
                BattleResourceLoader.LoadOracleAssistEffectData(CharacterType.Tricky).Do(x => _trickyOracleAssistHitEffectInfo = x))
                .Subscribe(_ => HitEffectSeInitialize()).AddTo(this);
        }

        private void HitEffectSeInitialize()
        {
            // Passes every hit effect name of each of the five effects to
            // SoundPlayer.LoadHitEffectSound.
            _attackerOracleAssistHitEffectInfo.GetHitEffectNames().ForEach(x => SoundPlayer.Instance.LoadHitEffectSound(x));
            _defenderOracleAssistHitEffectInfo.GetHitEffectNames().ForEach(x => SoundPlayer.Instance.LoadHitEffectSound(x));
            _healerOracleAssistHitEffectInfo.GetHitEffectNames().ForEach(x => SoundPlayer.Instance.LoadHitEffectSound(x));
            _trickyOracleAssistHitEffectInfo.GetHitEffectNames().ForEach(x => SoundPlayer.Instance.LoadHitEffectSound(x));
            _balanceOracleAssistHitEffectInfo.GetHitEffectNames().ForEach(x => SoundPlayer.Instance.LoadHitEffectSound(x));
        }
    }
}
