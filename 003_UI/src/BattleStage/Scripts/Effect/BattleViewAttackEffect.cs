/*
 * Holds the visual setup of one attack's effects: a single hit effect prefab, a keyed list of
 * extra effect prefabs, an all-targets flag, a field position, and the shock effect's position and
 * scale. One constructor reads these from the operating avatar's BattleUnitAttackEffect for a
 * skill slot. The other reuses an existing setup while binding a different operator and element.
 * Callers can fetch a prefab by key, or list the keys or the names of every prefab to show.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Effect {
    [System.Serializable]
    public class BattleViewAttackEffect {

        [SerializeField]
        [Header("ノーマルヒットエフェクト(非推奨)")]
        private GameObject _hitEffectGameObject;
        
        /// <summary>
        /// Searched in order by GetEffectPrefab, so when two nodes share a key the earlier one
        /// wins.
        /// </summary>
        [SerializeField]
        [Header("エフェクトリスト")]
        private List<EffectNode> _effectNodes;        
        
        [SerializeField]
        [Header("全体表示フラグ")]
        private bool _allEffectFlag;

        [SerializeField]
        [Header("エフェクト表示座標(スキルに全体エフェクトフラグが立っていると有効)")]
        public RelativeFieldPosition RelativeFieldPosition;
        
        [SerializeField]
        [Header("Shockエフェクトのフィールドコントローラー上の表示位置 Target だと攻撃対象に表示されます")]
        private RelativeFieldPosition _shockFieldPositionType;

        [SerializeField]
        [Range(0.1f, 2.0f)]
        [Header("Shockエフェクトのスケール値")]
        private float _shockEffectScale;

        public BattleViewAttackEffect(Avatar.Avatar operatorAvatar, SkillSlotIndex slotIndex, Element element) {
            OperatorAvatar = operatorAvatar;
            _hitEffectGameObject = operatorAvatar.BattleUnitAttackEffect.GetHitEffectPrefab(slotIndex);
            EffectElement = element;
            _allEffectFlag = operatorAvatar.BattleUnitAttackEffect.IsAllEffect(slotIndex);
            _shockEffectScale = operatorAvatar.BattleUnitAttackEffect.GetShockEffectScale(slotIndex);
            RelativeFieldPosition = operatorAvatar.BattleUnitAttackEffect.GetFieldPositionType(slotIndex);
        }

        /// <summary>
        /// Reuses source's hit prefab, all-effect flag and shock settings while binding a different
        /// operator and element.
        /// </summary>
        public BattleViewAttackEffect(BattleViewAttackEffect source, Avatar.Avatar operatorAvatar, Element element) {
            _hitEffectGameObject = source._hitEffectGameObject;
            _allEffectFlag = source._allEffectFlag;
            _shockFieldPositionType = source._shockFieldPositionType;
            _shockEffectScale = source._shockEffectScale;
            EffectElement = element;
            OperatorAvatar = operatorAvatar;
        }

        public GameObject HitEffectGameObject => _hitEffectGameObject;

        /// <summary>
        /// Linear scan of _effectNodes that compares keys with ordinal string equality; returns
        /// null when no node's key matches name.
        /// </summary>
        public GameObject GetEffectPrefab(string name) {
            foreach (var node in _effectNodes) {
                if (node.Key == name) return node.EffectPrefab;
            }

            return null;
        }

        public List<string> GetEffectKeys() {
            var ret = new List<string>();
            foreach (var node in _effectNodes) {
                ret.Add(node.Key);
            }

            return ret;
        }

        public bool AllEffectFlag => _allEffectFlag;
        
        public RelativeFieldPosition ShockFieldPositionType => _shockFieldPositionType;

        public float ShockEffectScale => _shockEffectScale;
        
        public Element EffectElement {
            get; private set;
        }

        public Avatar.Avatar OperatorAvatar {
            get;
        }

        /// <summary>
        /// The standalone hit effect's name comes first, if one is set, followed by each node
        /// prefab's name in list order; nodes without a prefab are skipped.
        /// </summary>
        public List<string> GetHitEffectNames() {
            var ret = new List<string>();
            if (HitEffectGameObject != null) ret.Add(HitEffectGameObject.name);
            _effectNodes.Where(x => x.EffectPrefab != null)
                        .Foreach(x => ret.Add(x.EffectPrefab.name));
            return ret;
        }

        [System.Serializable]
        public class EffectNode {
            
            [SerializeField]
            [Header("キー(文字列)")]
            private string _key;

            [SerializeField]
            [Header("値")]
            private GameObject _effectPrefab;

            public string Key => _key;

            public GameObject EffectPrefab => _effectPrefab;
        }
    }
}
