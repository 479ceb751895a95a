/*
 * Tracks the idle state of one avatar with two maps: active extra-state settings keyed by
 * effect-set instance, and the looping status effect shown at each position. PlayWaitMotion builds
 * the display from the settings, picks the wait or debuff animation, and sets the animation speed
 * from the stop-motion flag. Adding or removing a setting edits only the settings map, so the
 * display changes on the next PlayWaitMotion. RemoveAllEffects clears both maps and destroys what
 * is shown.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Effect;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.Utils;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;
using EffectSetInstanceID = BattleStage.Scripts.Domain.Models.Skill.EffectSetInstanceID;

namespace BattleStage.Scripts.Avatar
{
    public class AvatarWaitingMotion
    {
        /// <summary>
        /// Taken from the BattleController singleton when one exists; otherwise it stays null.
        /// </summary>
        private readonly BattleEffectLayerController _effectLayerController;
        private readonly Avatar _avatar;

        private readonly Dictionary<EffectSetInstanceID, ExtraStateAnimationSetting> _extraEffectMap; //このdicに対応して _playEffectMap も変わらないと行けない
        private readonly Dictionary<PositionType, Script_SpriteStudio_Root> _playEffectMap;
        /// <summary>
        /// Set from outside; when true, the debuff animation plays even if no setting has a
        /// bad-status flag.
        /// </summary>
        public bool IsFatallyInjured;

        public bool HasStopMotion { get { return _extraEffectMap.Values.Any(x => x.StopMotionFlag); } }

        public AvatarWaitingMotion(Avatar avatar)
        {
            _avatar = avatar;
            _extraEffectMap = new Dictionary<EffectSetInstanceID, ExtraStateAnimationSetting>();
            _playEffectMap = new Dictionary<PositionType, Script_SpriteStudio_Root>();
            if (SingletonMonoBehaviour<BattleController>.Instance != null)
            {
                _effectLayerController = SingletonMonoBehaviour<BattleController>.Instance.EffectLayerController;
            }
        }

        public void AddExtraSetting(EffectSetInstanceID id, ActivateEffectSetting setting)
        {
            // A prefab that fails to load is reported and leaves the map unchanged, so an earlier
            // setting under the same id stays; a prefab that loads replaces any entry for that id.
            var prefab = setting.LoadPrefab();
            if (prefab == null)
            {
                ResourceError.Show(_avatar, setting.EffectResource + "が読み込めませんでした");
                return;
            }
            _extraEffectMap[id] = prefab;
        }

        public void RemoveEffect(EffectSetInstanceID id)
        {
            _extraEffectMap.Remove(id);
        }

        public void RemoveAllEffects()
        {
            _extraEffectMap.Clear();
            _playEffectMap.Values.Where(x => x != null).Foreach(_effectLayerController.DestoryLoopStatusEffect);
            _playEffectMap.Clear();
        }

        public IObservable<Unit> PlayWaitMotionAsObservable()
        {
            // PlayWaitMotion runs at subscription, not on the next frame; the stream then emits
            // one Unit on the next frame and completes, so nothing plays until something
            // subscribes.
            return Observable.NextFrame().DoOnSubscribe(PlayWaitMotion);
        }

        public void PlayWaitMotion()
        {
            PlayPersistentEffect();
            var isDebuffAnimation = IsFatallyInjured || _extraEffectMap.Values.Any(x => x.BadStatusMotionFlag);
            var nextType = isDebuffAnimation ? AvatarAnimationType.debuff : AvatarAnimationType.wait;
            _avatar.Play(nextType, true, AvatarVoiceEventType.Default);
            //足止めの効果
            if (HasStopMotion)
            {
                // A speed of 0 is passed when any setting has StopMotionFlag, otherwise 1; AddTo
                // ties each subscription to the avatar's lifetime.
                _avatar.ChangeAnimationSpeed(1, 0f).Subscribe().AddTo(_avatar);
            }
            else
            {
                _avatar.ChangeAnimationSpeed(1, 1f).Subscribe().AddTo(_avatar);
            }
        }

        private void PlayPersistentEffect()
        {
            // Sorted in ascending order, so at each position the setting with the smallest
            // Priority value wins: with priorities 3 and 1 at one position, the 1 is shown.
            var values = _extraEffectMap.Values.OrderBy(x => x.Priority);
            //全種類のポジションで回す
            foreach (PositionType position in System.Enum.GetValues(typeof(PositionType)))
            {
                //そのポジションで一番表示優先度が高いものを選ぶ
                var setting = values.FirstOrDefault(x => x.PositionType == position);
                // Runs for every position, including positions with no setting, so a loop shown
                // earlier at such a position is destroyed.
                PlayEffect(position, setting);
            }
        }

        private void PlayEffect(PositionType position, ExtraStateAnimationSetting setting)
        {
            Script_SpriteStudio_Root oldEffect;
            // Destroys the old effect at this position before a new one is shown; with a null
            // setting nothing new is displayed.
            if (_playEffectMap.TryGetValue(position, out oldEffect) && oldEffect != null)
            {
                _effectLayerController.DestoryLoopStatusEffect(oldEffect);
            }
            if (setting == null)
            {
                return;
            }

            var effect = _effectLayerController.DisplayLoopStatusEffect(_avatar, setting.gameObject, position, setting.IsFront);
            _playEffectMap[position] = effect;
        }

        public IObservable<Unit> PlayOnUseEffects(IEnumerable<ActivateEffectSetting> effects)
        {
            // Select is lazy, so each prefab loads only when the layer controller enumerates the
            // sequence.
            var settings = effects.Select(x => x.LoadPrefab());
            //使用時にだけ出すエフェクト達を引き渡す
            return _effectLayerController.DisplayOnShotEffectArray(_avatar, settings);
        }

        public void ActivatePersistentEffect()
        {
            // Toggles only the GameObjects; both maps stay as they are.
            foreach (var effect in _playEffectMap.Values.Where(x => x != null))
            {
                effect.gameObject.SetActive(true);
            }
        }

        public void DeactivatePersistentEffect()
        {
            foreach (var effect in _playEffectMap.Values.Where(x => x != null))
            {
                effect.gameObject.SetActive(false);
            }
        }
    }
}
