/*
 * Reads an invert effect blend value, a frame count and a target type from a split row, and
 * publishes the parsed instance through its subject when OnAction runs. The row uses the same
 * field layout as the chroma action.
 */
using System.Collections.Generic;
using UniRx;

namespace BattleStage.Scripts.Avatar.AnimationAction
{
    public class AvatarInvertEffectAction : IAvatarAnimationAction
    {
        private const int INDEX_BLEND_VALUE = 1;
        private const int INDEX_FRAME_COUNT = 2;
        private const int INDEX_TARGET_TYPE = 3;

        private const float DIVIDE_VALUE = 100f;
        private readonly Subject<AvatarInvertEffectAction> _subject = new Subject<AvatarInvertEffectAction>();

        public float BlendValue { get; private set; }
        public int FrameCount { get; private set; }
        public AvatarActionTargetType TargetType { get; private set; }

        public void OnAction()
        {
            _subject.OnNext(this);
        }

        public void Parse(List<string> splitData, Script_SpriteStudio_Root root, int partID)
        {
            // BlendValue is a percentage, so "25" becomes 0.25.
            BlendValue = float.Parse(splitData[INDEX_BLEND_VALUE]) / DIVIDE_VALUE;
            FrameCount = int.Parse(splitData[INDEX_FRAME_COUNT]);
            // The target type is an enum name in any letter case, or a numeric string. An unknown
            // name throws ArgumentException and leaves BlendValue and FrameCount already set from
            // this row.
            TargetType = (AvatarActionTargetType) System.Enum.Parse(typeof(AvatarActionTargetType),
                splitData[INDEX_TARGET_TYPE], true);
        }

        public UniRx.IObservable<AvatarInvertEffectAction> GetObservable<AvatarInvertEffectAction>()
        {
            return _subject as UniRx.IObservable<AvatarInvertEffectAction>;
        }
    }
}
