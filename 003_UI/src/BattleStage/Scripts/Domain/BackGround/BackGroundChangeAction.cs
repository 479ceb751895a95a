/*
 * An animation action that carries a background change. Parse reads the image name, opacity, frame
 * count and target type from split event data. OnAction then publishes the action itself to
 * anything subscribed through GetObservable.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Avatar.AnimationAction;
using UniRx;

namespace BattleStage.Scripts.Domain.BackGround
{
    /// <summary>
    /// 背景切替アクション
    /// </summary>
    public class BackGroundChangeAction : IAvatarAnimationAction
    {
        private const int INDEX_IMAGE_NAME = 1;
        private const int INDEX_OPACITY = 2;
        private const int INDEX_FRAME_COUNT = 3;
        private const float DIVIDE_VALUE = 100f;
        private const int INDEX_TARGET_TYPE = 4;

        public string ImageName { get; private set; }
        public float Opacity { get; private set; }
        public int FrameCount { get; private set; }
        public BackGroundTargetType TargetType { get; private set; }

        private readonly Subject<BackGroundChangeAction> _subject = new Subject<BackGroundChangeAction>();

        public void OnAction()
        {
            _subject.OnNext(this);
        }

        public void Parse(List<string> splitData, Script_SpriteStudio_Root root, int partID)
        {
            ImageName = splitData[INDEX_IMAGE_NAME];
            // Opacity is given as a percentage, so "50" becomes 0.5. float.Parse and int.Parse use
            // the current culture and throw on malformed text. The target type is matched
            // case-insensitively.
            Opacity = float.Parse(splitData[INDEX_OPACITY]) / DIVIDE_VALUE;
            FrameCount = int.Parse(splitData[INDEX_FRAME_COUNT]);
            TargetType = (BackGroundTargetType)Enum.Parse(typeof(BackGroundTargetType), splitData[INDEX_TARGET_TYPE], ignoreCase: true);
        }

        /// <summary>
        /// The type parameter shares the class name and hides it here. The as cast returns the
        /// subject only when the requested type is one it can be viewed as, and null otherwise.
        /// </summary>
        public IObservable<BackGroundChangeAction> GetObservable<BackGroundChangeAction>()
        {
            return _subject as IObservable<BackGroundChangeAction>;
        }
    }
}
