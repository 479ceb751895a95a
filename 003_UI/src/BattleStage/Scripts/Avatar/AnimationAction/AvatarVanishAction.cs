/*
 * Reads a character opacity, a frame count and a target type from a split row, and publishes the
 * parsed instance through its subject when OnAction runs.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Avatar.AnimationAction
{
    public class AvatarVanishAction : IAvatarAnimationAction
    {
        private const int INDEX_CHARA_OPACITY = 1;
        private const int INDEX_FRAME_COUNT = 2;
        private const int INDEX_TARGET_TYPE = 3;

        private const float DIVIDE_VALUE = 100f;
        private const float MAX_VALUE = 1f;

        private readonly Subject<AvatarVanishAction> _subject = new Subject<AvatarVanishAction>();

        public float CharaOpacity { get; private set; }
        public int FrameCount { get; private set; }
        public AvatarActionTargetType TargetType { get; private set; }

        public void OnAction()
        {
            _subject.OnNext(this);
        }

        public void Parse(List<string> splitData, Script_SpriteStudio_Root root, int partID)
        {
            // Opacity is a percentage, so "0" gives 0 and "100" gives 1.
            CharaOpacity = float.Parse(splitData[INDEX_CHARA_OPACITY]) / DIVIDE_VALUE;
            FrameCount = int.Parse(splitData[INDEX_FRAME_COUNT]);
            // The target type is an enum name in any letter case, or a numeric string. An unknown
            // name throws ArgumentException and leaves CharaOpacity and FrameCount already updated
            // from this row.
            TargetType = (AvatarActionTargetType) System.Enum.Parse(typeof(AvatarActionTargetType),
                splitData[INDEX_TARGET_TYPE], true);
        }

        public UniRx.IObservable<AvatarVanishAction> GetObservable<AvatarVanishAction>()
        {
            return _subject as UniRx.IObservable<AvatarVanishAction>;
        }
    }
}
