/*
 * Routes animation key strings to eight action objects. Each action turns a split data row into
 * typed values and publishes itself through a UniRx subject. The constructor registers one
 * instance per key, so each key keeps a single shared action for the controller's lifetime.
 * Callers get a stream with GetObservable, check keys with ContainsAnimationKey, and pass rows to
 * Subscribe.
 */
using System.Collections.Generic;
using Program.Scripts.Extensions;
using UniRx;
using UnityEngine;
using BattleStage.Scripts.Avatar.AnimationAction;
using BattleStage.Scripts.Domain.BackGround;

namespace BattleStage.Scripts.Avatar.AnimationAction
{
    public class AvatarAnimationActionController
    {
        private readonly Dictionary<string, IAvatarAnimationAction> _actions =
            new Dictionary<string, IAvatarAnimationAction>();

        public AvatarAnimationActionController()
        {
            // Dictionary.Add throws ArgumentException if two key types convert to the same string,
            // so each registered key type must yield a distinct string.
            _actions.Add(AvatarAnimationKeyType.Vanish.ToStringValue(), new AvatarVanishAction());
            _actions.Add(AvatarAnimationKeyType.Ground.ToStringValue(), new BackGroundChangeAction());
            _actions.Add(AvatarAnimationKeyType.CharaFL.ToStringValue(), new AvatarColorFilterAction());
            _actions.Add(AvatarAnimationKeyType.Insert.ToStringValue(), new AvatarInsertAction());
            _actions.Add(AvatarAnimationKeyType.Chroma.ToStringValue(), new AvatarChromaEffectAction());
            _actions.Add(AvatarAnimationKeyType.Invert.ToStringValue(), new AvatarInvertEffectAction());
            _actions.Add(AvatarAnimationKeyType.Bgmvol.ToStringValue(), new AvatarBGMVolumeChangeAction());
            _actions.Add(AvatarAnimationKeyType.Motion.ToStringValue(), new AvatarMotionSpeedChangeAction());
        }

        public IObservable<T> GetObservable<T>(string animationKey) where T : IAvatarAnimationAction
        {
            // An unknown key returns null instead of throwing; the action itself can also return
            // null when T does not match its stream type.
            if (_actions.ContainsKey(animationKey)) return _actions[animationKey].GetObservable<T>();
            return null;
        }

        public bool ContainsAnimationKey(string animationKey)
        {
            return _actions.ContainsKey(animationKey);
        }

        public void Subscribe(string animationKey, List<string> splitData,
            Script_SpriteStudio_Root root, int partID)
        {
            // Parse must run before OnAction so that listeners read this row's values. Because the
            // instance is shared, the next call with the same key overwrites them. An unknown key
            // throws KeyNotFoundException here, and a parse exception stops the call before
            // OnAction.
            _actions[animationKey].Parse(splitData, root, partID);
            _actions[animationKey].OnAction();
        }
    }
}
