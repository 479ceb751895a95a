/*
 * Reads a color filter resource ID, an opacity, a frame count and a target type from a split row,
 * and publishes the parsed instance through its subject when OnAction runs. The chroma, invert and
 * vanish actions parse an enum name for the target type, but this action reads a number and maps
 * it through GetTargetType.
 */
using System.Collections.Generic;
using UniRx;

namespace BattleStage.Scripts.Avatar.AnimationAction
{
    public class AvatarColorFilterAction : IAvatarAnimationAction
    {
        private const int INDEX_RESOURCE_ID = 1;
        private const int INDEX_OPACITY = 2;
        private const int INDEX_FRAME_COUNT = 3;
        private const int INDEX_TARGET_TYPE = 4;

        private const float DIVIDE_VALUE = 100f;

        private readonly Subject<AvatarColorFilterAction> _subject = new Subject<AvatarColorFilterAction>();
        
        public string ResourceID { get; private set; }
        public float Opacity { get; private set; }
        public int FrameCount { get; private set; }
        public AvatarActionTargetType TargetType { get; private set; }

        public void OnAction()
        {
            _subject.OnNext(this);
        }

        public void Parse(List<string> splitData, Script_SpriteStudio_Root root, int partID)
        {
            // The resource ID is kept as the raw string from the row.
            ResourceID = splitData[INDEX_RESOURCE_ID];
            // Opacity is a percentage, so "50" becomes 0.5.
            Opacity = float.Parse(splitData[INDEX_OPACITY]) / DIVIDE_VALUE;
            FrameCount = int.Parse(splitData[INDEX_FRAME_COUNT]);
            TargetType = GetTargetType(splitData[INDEX_TARGET_TYPE]);
        }

        public IObservable<AvatarColorFilterAction> GetObservable<AvatarColorFilterAction>()
        {
            return _subject as IObservable<AvatarColorFilterAction>;
        }

        /// <summary>
        /// Maps the digits 1 to 5 onto target types, so "3" gives PlayerParty. Any other number,
        /// such as "0" or "9", falls back to All, and non-numeric text makes int.Parse throw
        /// FormatException.
        /// </summary>
        private AvatarActionTargetType GetTargetType(string targetTypeString)
        {
            switch (int.Parse(targetTypeString))
            {
                case 1:
                    return AvatarActionTargetType.Operator;
                case 2:
                    return AvatarActionTargetType.OperatorAndTarget;
                case 3:
                    return AvatarActionTargetType.PlayerParty;
                case 4:
                    return AvatarActionTargetType.EnemyParty;
                case 5:
                    return AvatarActionTargetType.All;
            }

            return AvatarActionTargetType.All;
        }
    }
}
