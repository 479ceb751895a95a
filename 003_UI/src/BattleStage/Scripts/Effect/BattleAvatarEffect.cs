/*
 * Places hit, miss, block, recovery, resurrection, reinforcement and drop-item effects on battle
 * avatars by handing effect objects to one shared effect layer controller. Start looks that layer
 * up once from a scene object and keeps it in a static field, so every instance uses the same
 * layer and the display methods depend on some instance's Start having run first. The hit-style
 * methods read the first entry of the avatar's ViewEffectList: Item1 supplies the effect object
 * and operator avatar, Item2 the scale and position types. Jingles accompany critical hits and
 * rare drops.
 */
using System.Linq;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Avatar;
using UI.Scripts.Sound;
using UnityEngine;

namespace BattleStage.Scripts.Effect
{
    using Avatar = BattleStage.Scripts.Avatar.Avatar;

    public class BattleAvatarEffect : MonoBehaviour
    {
        // 座標系システムの廃止に伴い、全体のエフェクトGameObjectの子オブジェクトとして管理している。
        private static BattleEffectLayerController _effectLayer;

        void Start()
        {
            // エフェクトを一回にまとめるため、staticにして一つのEffectLayerにしまう。
            if (_effectLayer == null)
            {
                var effAllLayer = GameObject.Find("effect_all_layer");
                if (effAllLayer != null)
                {
                    _effectLayer = effAllLayer.GetComponent<BattleEffectLayerController>();
                }
            }
        }

        /// <summary>
        /// ダメージエフェクトを配置
        /// </summary>
        /// <param name="targetUnit"></param>
        /// <param name="type"></param>
        public void HitEffectToTarget(Avatar targetUnit, HitType type)
        {
            // With no view effect entry nothing is shown at all, including the miss display and
            // the critical jingle.
            if (targetUnit.ViewEffectList == null || targetUnit.ViewEffectList.Count == 0)
            {
                return;
            }
            var tuple = targetUnit.ViewEffectList.First();


            // A miss shows only the miss effect and returns before any hit effect is placed.
            if (type == HitType.Miss)
            {
                _effectLayer.DisplayMissEffect(targetUnit, tuple.Item1.OperatorAvatar);
                return;
            }

            var hitEfGo = tuple.Item1.HitEffectGameObject;
            // A missing hit effect object also suppresses the block effect and the critical
            // jingle, since both come after this return.
            if (hitEfGo == null)
            {
                return;
            }
            hitEfGo.transform.localScale = this.ScaleToRelative(hitEfGo, tuple.Item2.EffectScale);
            _effectLayer.DisplayHitEffect(targetUnit, tuple.Item1.OperatorAvatar, hitEfGo, tuple.Item2.PositionType);

            // Block adds a block effect on top of the normal hit effect; Heal, Resurrection and
            // Normal show only the hit effect.
            if (type == HitType.Block)
            {
                _effectLayer.DisplayBlockEffect(targetUnit, tuple.Item1.OperatorAvatar, tuple.Item2.BlockPositionType);
            }

            if (type == HitType.Critical)
            {
                // クリティカルヒットのSE
                SoundPlayer.Instance.PlayJingle(JingleType.CriticalHit);
            }
        }

        /// <summary>
        /// 指定したエフェクトを再生させる
        /// </summary>
        /// <param name="target">エフェクトの対象となるキャラ</param>
        /// <param name="prefab">エフェクト</param>
        public void EffectTo(Avatar target, GameObject prefab)
        {
            if (prefab == null)
            {
                return;
            }
            var tuple = target.ViewEffectList.First();
            // Writes the scale onto the passed object itself before the layer displays it.
            prefab.transform.localScale = this.ScaleToRelative(prefab, tuple.Item2.EffectScale);
            _effectLayer.DisplayHitEffect(target, tuple.Item1.OperatorAvatar, prefab, tuple.Item2.PositionType);
        }

        /// <summary>
        /// ダメージエフェクトを配置
        /// </summary>
        public void HitEffectToField(Avatar operatorUnit, HitType type = HitType.Normal)
        {
            var tuple = operatorUnit.ViewEffectList.First();
            var hitEfGo = tuple.Item1.HitEffectGameObject;
            if (hitEfGo != null)
            {
                hitEfGo.transform.localScale = this.ScaleToRelative(hitEfGo, tuple.Item2.EffectScale);
                _effectLayer.DisplayHitEffectOnField(hitEfGo, operatorUnit, tuple.Item1.RelativeFieldPosition);
            }
        }

        /// <summary>
        /// Keeps the sign of the current x scale so a horizontally flipped effect stays flipped,
        /// and sets z to 1. Example: localScale.x = -2 and scale 1.5 give (-1.5, 1.5, 1);
        /// Mathf.Sign returns 1 for an x of 0.
        /// </summary>
        private Vector3 ScaleToRelative(GameObject prefab, float scale)
        {
            var mutiScale = Mathf.Sign(prefab.transform.localScale.x);
            return new Vector3(scale * mutiScale, scale, 1f);
        }

        /// <summary>
        /// HP回復時の演出を再生
        /// </summary>
        /// <param name="target"></param>
        public void RecoveryEffectTo(Avatar target)
        {
            // The Heal hit effect is placed first, so it still plays when the extra effect below
            // is missing.
            this.HitEffectToTarget(target, HitType.Heal);
            var eff = _effectLayer.GetExtraEffect("Cef0027");
            if (eff == null)
            {
                return;
            }
            _effectLayer.DisplayCommonEffect(target, eff, PositionType.Bottom, isFront: true);
        }

        /// <summary>
        /// 蘇生時の演出を再生
        /// </summary>
        /// <param name="target"></param>
        public void ResurrectionEffectTo(Avatar target)
        {
            this.HitEffectToTarget(target, HitType.Resurrection);
            var eff = _effectLayer.GetExtraEffect("Cef0014");
            if (eff == null)
            {
                return;
            }
            _effectLayer.DisplayCommonEffect(target, eff, PositionType.Bottom, isFront: true);
        }

        /// <summary>
        /// 援軍出現時の演出を再生
        /// </summary>
        /// <param name="target"></param>
        public void JoinSubUnitEffectTo(Avatar target)
        {
            // Enemy and ally reinforcements use different extra effect keys.
            var value = target.IsEnemy ? "Cef0031" : "Cef0030";
            var eff = _effectLayer.GetExtraEffect(value);
            if (eff == null)
            {
                return;
            }
            _effectLayer.DisplayCommonEffect(target, eff, PositionType.Bottom, isFront: true);
        }

        /// <summary>
        /// ドロップアイテム入手時の演出を再生
        /// </summary>
        /// <param name="target"></param>
        public void DropItemEffectTo(Avatar target, DropItem dropItem)
        {
            var efPrefab = dropItem.LoadPrefab();
            if (efPrefab == null)
            {
                return;
            }

            _effectLayer.DisplayCommonEffect(target, efPrefab, PositionType.Bottom, isFront: true);

            //レアの場合はSEを流す
            if (dropItem.Rarity == DropItemRarity.None)
            {
                return;
            }
            // Rainbow gets its own jingle; any other rarity above None shares the regular drop
            // jingle.
            var seList = (dropItem.Rarity == DropItemRarity.Rainbow) ? JingleType.RainbowDropItem : JingleType.DropItem;
            SoundPlayer.Instance.PlayJingle(seList);
        }
    }
}
