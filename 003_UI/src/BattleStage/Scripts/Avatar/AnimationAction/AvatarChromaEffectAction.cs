/*
 * Reads a chroma effect power, a frame count and a target type from a split row, and publishes the
 * parsed instance through its subject on OnAction. Parse must run first, or subscribers see the
 * previous row's values.
 */
using System.Collections.Generic;
using UniRx;

namespace BattleStage.Scripts.Avatar.AnimationAction
{
    public class AvatarChromaEffectAction : IAvatarAnimationAction
    {
        private const int INDEX_POWER = 1;
        private const int INDEX_FRAME_COUNT = 2;
        private const int INDEX_TARGET_TYPE = 3;

        private const float DIVIDE_VALUE = 100f;
        private readonly Subject<AvatarChromaEffectAction> _subject = new Subject<AvatarChromaEffectAction>();

        public float Power { get; private set; }
        public int FrameCount { get; private set; }
        public AvatarActionTargetType TargetType { get; private set; }

        public void OnAction()
        {
            _subject.OnNext(this);
        }

        public void Parse(List<string> splitData, Script_SpriteStudio_Root root, int partID)
        {
            // Power is a percentage, so "40" becomes 0.4.
            Power = float.Parse(splitData[INDEX_POWER]) / DIVIDE_VALUE;
            FrameCount = int.Parse(splitData[INDEX_FRAME_COUNT]);
            // Enum.Parse with ignoreCase matches member names in any letter case and also accepts
            // numeric strings. An unknown name throws ArgumentException after Power and FrameCount
            // have already been updated.
            TargetType = (AvatarActionTargetType) System.Enum.Parse(typeof(AvatarActionTargetType),
                splitData[INDEX_TARGET_TYPE], true);
        }

        public UniRx.IObservable<AvatarChromaEffectAction> GetObservable<AvatarChromaEffectAction>()
        {
            return _subject as UniRx.IObservable<AvatarChromaEffectAction>;
        }
    }
}
