/*
 * Spawns SpriteStudio battle effects on avatars or field points and keeps each copy following its
 * target every frame. Start resolves the back, front and hit layers, falling back to scene lookups
 * by name, and sets sorting layers. It caches the camera and starts async loads of the block, miss
 * and common effect prefabs. Display methods find a target transform, create the copy through
 * AddHitEffect or AddCommonEffect (which start FieldEffectUpdate), then set up its
 * Script_SpriteStudio_Root. One-shot effects play once and EffectEnd destroys them; loop status
 * effects stay until passed to DestoryLoopStatusEffect.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Item;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Effect
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    public class BattleEffectLayerController : MonoBehaviour
    {
        /// <summary>
        /// Horizontal scale multipliers: CalcEffectScale uses +1 when the target is an enemy and -1
        /// otherwise, so effects on the other side are mirrored.
        /// </summary>
        const int EFFECT_DIRECTION_NORMAL = 1;
        const int EFFECT_DIRECTION_REVERSE = -1;
        /// <summary>
        /// Sound-effect ID passed to BattleResourceLoader.LoadSE when a block effect is shown.
        /// </summary>
        const string SE_BLOCK_ID = "G001";

        [SerializeField, Header("ブロック用エフェクト")]
        GameObject _blockEffectObject;

        [SerializeField, Header("Miss用エフェクト")]
        GameObject _missEffectObject;

        [SerializeField, Header("共通スキル効果エフェクトのリスト")]
        List<GameObject> _extraEffectList;

        [SerializeField, Header("ドロップエフェクトのリスト")]
        List<GameObject> _dropEffectList;

        [SerializeField, Header("SDより奥に表示されるEffectのParent")]
        GameObject _effectBackLayer;

        [SerializeField, Header("SDより前に表示されるEffectのParent")]
        GameObject _effectFrontLayer;

        [SerializeField, Header("HitEffectを表示させるParent")]
        GameObject _hitEffectLayer;

        /// <summary>
        /// Set in Start from BattleController's GameCamera; ApplyEffectViewTransform reads its
        /// rotation every frame to orient effects.
        /// </summary>
        GameObject _battleCameraObject;

        void Start()
        {
            // Inspector references win; the scene is searched by name only when a layer is
            // unassigned.
            if (_effectBackLayer == null)
                _effectBackLayer = GameObject.Find("EffectBackLayer");

            if (_effectFrontLayer == null)
                _effectFrontLayer = GameObject.Find("EffectFrontLayer");

            // Only the front and hit layers get a sorting layer here; the back layer's renderer is
            // left as it is.
            var renderer = _effectFrontLayer.GetComponent<MeshRenderer>();
            if (renderer != null)
                renderer.sortingLayerName = "CommonEffect";

            if (_hitEffectLayer == null)
                _hitEffectLayer = GameObject.Find("HitEffectLayer");

            var hitRenderer = _hitEffectLayer.GetComponent<MeshRenderer>();
            if (hitRenderer != null)
                hitRenderer.sortingLayerName = "HitEffect";

            _battleCameraObject = BattleController.Instance.GameCamera.gameObject;

            // These loads finish asynchronously, so the block, miss and common prefab fields stay
            // unset until their observables emit.
            LoadBlockEffect();
            LoadMissEffect();
            LoadCommonEffect();
        }

        #region LoadEffectPrefab

        void LoadCommonEffect()
        {
            // The list is replaced before subscribing, so any entries set in the Inspector are
            // dropped; each emission appends its prefabs.
            _extraEffectList = new List<GameObject>();
            CommonEffectLoader().Subscribe(x =>
            {
                _extraEffectList.AddRange(x);
            });
        }

        IObservable<IEnumerable<GameObject>> CommonEffectLoader()
        {
            return BattleResourceLoader.LoadCommonEffect();
        }

        void LoadBlockEffect()
        {
            // When the load emits, it overwrites any Inspector-assigned block prefab.
            BattleResourceLoader.LoadBlockEffect()
                .Subscribe(block => { _blockEffectObject = block; });
        }

        void LoadMissEffect()
        {
            BattleResourceLoader.LoadMissEffect()
                .Subscribe(miss => { _missEffectObject = miss; });
        }

        #endregion

        #region GetEffectPrefab 

        /// <summary>
        /// Null entries are skipped because destroyed Unity objects compare equal to null; returns
        /// the first exact name match, or null when nothing matches or the load has not emitted
        /// yet.
        /// </summary>
        public GameObject GetExtraEffect(string prefabName)
        {
            return _extraEffectList
                .Where(x => x != null)
                .FirstOrDefault(x => x.name == prefabName);
        }

        public GameObject GetDropEffectPrefab(DropItemRarity rarity)
        {
            // Example: a rarity member named Rare gives "dropitem_rare". Only the serialized drop
            // list is searched; it is never loaded at runtime.
            var prefabName = "dropitem_" + rarity.ToString().ToLower();
            return _dropEffectList.FirstOrDefault(x => x.name == prefabName);
        }

        #endregion

        #region Display

        /// <summary>
        /// Position and mirroring come from the opponent, but SpriteStudio user-data events go to
        /// the operator's callback.
        /// </summary>
        public void DisplayHitEffect(
            Avatar.Avatar opponent,
            Avatar.Avatar operatorAvatar,
            GameObject prefab,
            PositionType positionType)
        {
            var targetPos = opponent.GetEffectViewTypePosition(positionType);
            var effect = AddHitEffect(targetPos, prefab, opponent.IsEnemy);
            var root = effect.GetComponent<Script_SpriteStudio_Root>();
            root.TimesPlay = 1;
            root.FunctionPlayEnd = EffectEnd;
            root.FunctionUserData = operatorAvatar.CallBackUserData;
        }

        /// <summary>
        /// Unlike DisplayHitEffect, this picks the front or back layer and routes user-data events
        /// to the opponent's callback.
        /// </summary>
        public void DisplayCommonEffect(Avatar.Avatar opponent, GameObject prefab, PositionType positionType,
            bool isFront)
        {
            var targetPos = opponent.GetEffectViewTypePosition(positionType);
            var effect = AddCommonEffect(targetPos, prefab, opponent.IsEnemy, isFront);
            var root = effect.GetComponent<Script_SpriteStudio_Root>();
            root.TimesPlay = 1;
            root.FunctionPlayEnd = EffectEnd;
            root.FunctionUserData = opponent.CallBackUserData;
        }

        public void DisplayHitEffectOnField(GameObject prefab, Avatar.Avatar operatorAvatar,
            RelativeFieldPosition target)
        {
            // The field point is resolved relative to the operator's side.
            var fieldTarget = BackGroundViewModel.Instance.GetFieldTarget(target, operatorAvatar.IsEnemy)
                .gameObject.transform;
            // True when the effect lands on the enemy side. Example: an ally operator (IsEnemy
            // false) aiming at a non-ally field gives true, so the scale x stays +1.
            var isEnemy = (operatorAvatar.IsEnemy && target.IsAllyField()) ||
                          (!operatorAvatar.IsEnemy && !target.IsAllyField());
            var effect = AddHitEffect(fieldTarget, prefab, isEnemy);
            var root = effect.GetComponent<Script_SpriteStudio_Root>();
            root.TimesPlay = 1;
            root.FunctionPlayEnd = EffectEnd;
            root.FunctionUserData = operatorAvatar.CallBackUserData;
        }

        public void DisplayBlockEffect(Avatar.Avatar opponent, Avatar.Avatar operatorAvatar, PositionType positionType)
        {
            // Fire-and-forget sound load; errors are only logged, and AddTo ends the subscription
            // with this component.
            BattleResourceLoader.LoadSE(SE_BLOCK_ID)
                .Subscribe(SoundPlayer.Instance.PlaySoundEffect, ex => { Debug.LogError(ex.Message); }).AddTo(this);
            var effect = _blockEffectObject;
            // This writes the scale on the loaded prefab object itself; the spawned copy gets its
            // own scale in AddHitEffect from opponent.IsEnemy.
            effect.transform.localScale = CalcEffectScale(1.0f, operatorAvatar.IsEnemy);

            var targetPos = opponent.GetEffectViewTypePosition(positionType);
            var root = AddHitEffect(targetPos, effect, opponent.IsEnemy).GetComponent<Script_SpriteStudio_Root>();
            root.TimesPlay = 1;
            root.FunctionPlayEnd = EffectEnd;
            root.FunctionUserData = operatorAvatar.CallBackUserData;
        }

        public void DisplayMissEffect(Avatar.Avatar opponent, Avatar.Avatar operatorAvatar)
        {
            var effect = _missEffectObject;
            // Miss effects are always placed at the Center anchor.
            var targetPos = opponent.GetEffectViewTypePosition(PositionType.Center);
            var root = AddHitEffect(targetPos, effect, opponent.IsEnemy).GetComponent<Script_SpriteStudio_Root>();
            root.TimesPlay = 1;
            root.FunctionPlayEnd = EffectEnd;
            root.FunctionUserData = operatorAvatar.CallBackUserData;
        }

        /// <summary>
        /// Returns a unit at once; the observable does not wait for the coroutine, so callers are
        /// not held while the effects play.
        /// </summary>
        public IObservable<Unit> DisplayOnShotEffectArray(Avatar.Avatar opponent,
            IEnumerable<ExtraState.ExtraStateAnimationSetting> prefabs)
        {
            StartCoroutine(EffectAsCoroutine(opponent, prefabs));
            return Observable.ReturnUnit();
        }

        IEnumerator EffectAsCoroutine(Avatar.Avatar opponent, IEnumerable<ExtraState.ExtraStateAnimationSetting> prefabs)
        {
            foreach (var prefab in prefabs)
            {
                var targetPos = opponent.GetEffectViewTypePosition(prefab.PositionType);
                var effect = AddCommonEffect(targetPos, prefab.gameObject, opponent.IsEnemy, prefab.IsFront);
                var root = effect.GetComponent<Script_SpriteStudio_Root>();
                root.TimesPlay = 1;
                root.FunctionPlayEnd = EffectEnd;
                // Each yield of a value waits one frame, so consecutive effects start about ten
                // frames apart. No user-data callback is set on this path.
                for (var i = 0; i < 10; i++)
                    yield return i;
            }
        }

        /// <summary>
        /// 継続する状態異常のエフェクト表示
        /// </summary>
        /// <param name="opponent"></param>
        /// <param name="prefab"></param>
        /// <param name="positionType"></param>
        /// <param name="isFront"></param>
        public Script_SpriteStudio_Root DisplayLoopStatusEffect(Avatar.Avatar opponent, GameObject prefab,
            PositionType positionType, bool isFront)
        {
            var targetPos = opponent.GetEffectViewTypePosition(positionType);
            var effect = AddCommonEffect(targetPos, prefab, opponent.IsEnemy, isFront);
            var root = effect.GetComponent<Script_SpriteStudio_Root>();
            // No play-end callback is set, so the copy is not destroyed by EffectEnd; the caller
            // keeps the returned root and ends it with DestoryLoopStatusEffect.
            root.TimesPlay = -1;
            return root;
        }

        /// <summary>
        /// 継続する状態異常のエフェクトを削除
        /// </summary>
        /// <param name="endRoot"></param>
        public void DestoryLoopStatusEffect(Script_SpriteStudio_Root endRoot)
        {
            // Destroying the GameObject also ends its FieldEffectUpdate loop on the next frame.
            Destroy(endRoot.gameObject);
        }

        #endregion

        #region utils

        Vector3 CalcEffectScale(float scale, bool targetIsEnemy)
        {
            // Example: scale 1 with an enemy target gives (1, 1, 1); with an ally target, (-1, 1,
            // 1).
            int direction = targetIsEnemy ? EFFECT_DIRECTION_NORMAL : EFFECT_DIRECTION_REVERSE;
            return new Vector3(scale * direction, scale, 1);
        }

        GameObject AddHitEffect(Transform target, GameObject prefab, bool targetIsEnemy)
        {
            // Created under the hit layer without keeping world position, then moved to the target
            // in world space.
            var effect = Instantiate(prefab, _hitEffectLayer.transform, false);
            effect.transform.position = target.transform.position;
            effect.transform.localScale = CalcEffectScale(1f, targetIsEnemy);
            // The follow coroutine runs on this component, so it stops if this component's
            // GameObject is disabled or destroyed.
            StartCoroutine(FieldEffectUpdate(effect, target));

            return effect;
        }

        GameObject AddCommonEffect(Transform target, GameObject prefab, bool targetIsEnemy, bool isFront)
        {
            var parent = isFront ? _effectFrontLayer.transform : _effectBackLayer.transform;
            var effect = Instantiate(prefab, parent, false);
            effect.transform.position = target.transform.position;
            effect.transform.localScale = CalcEffectScale(1f, targetIsEnemy);
            StartCoroutine(FieldEffectUpdate(effect, target));

            return effect;
        }

        IEnumerator FieldEffectUpdate(GameObject effectObject, Transform target)
        {
            // Loops until the effect is destroyed, which Unity's null comparison detects.
            while (effectObject != null)
            {
                ApplyEffectViewTransform(ref effectObject, target);
                yield return null;
            }

            yield return null;
        }

        void ApplyEffectViewTransform(ref GameObject effect, Transform target)
        {
            // If the target is destroyed, the effect stays at its last position and rotation until
            // it ends.
            if (effect == null) return;
            if (target == null) return;
            effect.transform.position = target.transform.position;
            // Looking along the camera's forward direction, with the camera's up vector, keeps
            // sprites facing the camera and upright relative to it.
            effect.transform.LookAt(effect.transform.position + _battleCameraObject.transform.rotation * Vector3.forward,
                _battleCameraObject.transform.rotation * Vector3.up);
        }

        /// <summary>
        /// ファイル数減少のために一つのプレハブを使いまわす場合、
        /// 演出の再生完了時のコールバックをサブスクライブすることができない為、
        /// SteudioのFunction.Play_EndCallBakで代用しています。
        /// 第一引数の処理はEffectPrefabのinspectorから設定できます。
        /// </summary>
        bool EffectEnd(Script_SpriteStudio_Root scriptSpriteStudioRoot, GameObject ObjectControl)
        {
            // Used as FunctionPlayEnd on one-shot effects; destroys the whole copy once playback
            // finishes.
            Destroy(scriptSpriteStudioRoot.gameObject);
            return true;
        }

        #endregion
    }
}
