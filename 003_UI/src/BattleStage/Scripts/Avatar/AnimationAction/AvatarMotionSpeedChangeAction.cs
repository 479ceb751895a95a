/*
 * Reads a motion speed, a frame count and a numeric target type from a split row, and publishes
 * the parsed instance through its subject when OnAction runs. Only Parse changes the properties,
 * so OnAction publishes whatever the most recent row set. A parse exception partway through leaves
 * the earlier properties updated and the later ones at their previous values.
 */
using System.Collections.Generic;
using UniRx;

namespace BattleStage.Scripts.Avatar.AnimationAction
{
    public class AvatarMotionSpeedChangeAction : IAvatarAnimationAction
    {
        private const int INDEX_MOTION_SPEED = 1;
        private const int INDEX_FRAME_COUNT = 2;
        private const int INDEX_TARGET_TYPE = 3;
        /// <summary>
        /// Divisor for the motion speed field. Since the field is parsed as a float, the division
        /// is in floating point: "150" becomes 1.5.
        /// </summary>
        private const int DIVIDE_VALUE = 100;
        private readonly Subject<AvatarMotionSpeedChangeAction> _subject = new Subject<AvatarMotionSpeedChangeAction>();

        public float MotionSpeed { get; private set; }
        public int FrameCount { get; private set; }
        public AvatarActionTargetType TargetType { get; private set; }

        public void Parse(List<string> splitData, Script_SpriteStudio_Root root, int partID)
        {
            MotionSpeed = float.Parse(splitData[INDEX_MOTION_SPEED]) / DIVIDE_VALUE;
            FrameCount = int.Parse(splitData[INDEX_FRAME_COUNT]);
            TargetType = GetType(splitData[INDEX_TARGET_TYPE]);
        }

        public void OnAction()
        {
            _subject.OnNext(this);
        }

        /// <summary>
        /// The angle-bracket name is the method's own type parameter, not a class. The as-cast
        /// returns the subject only when it implements that IObservable type, and null otherwise.
        /// </summary>
        public UniRx.IObservable<AvatarMotionAction> GetObservable<AvatarMotionAction>()
        {
            return _subject as UniRx.IObservable<AvatarMotionAction>;
        }

        /// <summary>
        /// The digit code differs from the color filter action: here "2" means Target and "3" means
        /// OperatorAndTarget. Any number outside 1 to 4 falls back to All, and non-numeric text
        /// throws FormatException.
        /// </summary>
        private AvatarActionTargetType GetType(string targetTypeString)
        {
            switch (int.Parse(targetTypeString))
            {
                case 1:
                    return AvatarActionTargetType.Operator;
                case 2:
                    return AvatarActionTargetType.Target;
                case 3:
                    return AvatarActionTargetType.OperatorAndTarget;
                case 4:
                    return AvatarActionTargetType.All;
             
            }

            return AvatarActionTargetType.All;
        }
    }
}
