/*
 * Reads an insert animation request from a split row: display frame count, target party, formation
 * number and animation name. It also takes the followed object and the final opacity from the
 * SpriteStudio root for the given part. It is the only action shown here that reads root and
 * partID. The parsed instance is published through its subject when OnAction runs.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
namespace BattleStage.Scripts.Avatar.AnimationAction
{
    public class AvatarInsertAction : IAvatarAnimationAction
    {
        private const int INDEX_FRAME_COUNT = 1;
        private const int INDEX_TARGET_TYPE = 2;
        private const int INDEX_FORMATION = 3;
        private const int INDEX_ANIMATION_NAME = 4;

        private const string MY_PARTY_STRING = "myparty";
        private const string ENEMY_PARTY_STRING = "eneparty";

        private readonly Subject<AvatarInsertAction> _subject = new Subject<AvatarInsertAction>();

        /// <summary>
        /// Keys are matched case-sensitively, and "reset" maps to none, which is also what an
        /// unknown name gets.
        /// </summary>
        private readonly Dictionary<string, AvatarAnimationType> _avatarAnimationTypeContene =
            new Dictionary<string, AvatarAnimationType>
            {
                {"debuff", AvatarAnimationType.debuff},
                {"damage", AvatarAnimationType.damage},
                {"wait", AvatarAnimationType.wait},
                {"reset", AvatarAnimationType.none}
            };

        public int ShowFlame { get; private set; }
        public AvatarInsertTargetType AvatarInsertTargetType { get; private set; }
        public int Formation { get; private set; }

        public AvatarAnimationType AnimationType { get; private set; }

        public GameObject FollowObject { get; private set; }

        public float TargetOpacity { get; private set; }

        /// <summary>
        /// Parse lowers the text before this call. Anything other than the two party strings
        /// defaults to MyParty, including an empty string.
        /// </summary>
        private AvatarInsertTargetType GetType(string typeString)
        {
            if (typeString.Equals(MY_PARTY_STRING)) return AvatarInsertTargetType.MyParty;
            if (typeString.Equals(ENEMY_PARTY_STRING)) return AvatarInsertTargetType.EnemyParty;
            return AvatarInsertTargetType.MyParty;
        }

        private AvatarAnimationType GetAnimationType(string animationTypeString)
        {
            if (_avatarAnimationTypeContene.ContainsKey(animationTypeString))
                return _avatarAnimationTypeContene[animationTypeString];
            return AvatarAnimationType.none;
        }

        public void OnAction()
        {
            _subject.OnNext(this);
        }

        public void Parse(List<string> splitData, Script_SpriteStudio_Root root, int partID)
        {
            ShowFlame = int.Parse(splitData[INDEX_FRAME_COUNT]);
            AvatarInsertTargetType = GetType(splitData[INDEX_TARGET_TYPE].ToLower());
            Formation = int.Parse(splitData[INDEX_FORMATION]);
            // The animation name is not lowered the way the target type is, so "Damage" finds no
            // entry and yields none.
            AnimationType = GetAnimationType(splitData[INDEX_ANIMATION_NAME]);
            FollowObject = root.ControlGetParts(partID).InstanceGameObject;
            // Takes the last keyed opacity value of the part; Last throws
            // InvalidOperationException if that list is empty.
            TargetOpacity = root.GetAnimationParts(partID).RateOpacity.ListValue.Last();
        }

        public UniRx.IObservable<AvatarInsertAction> GetObservable<AvatarInsertAction>()
        {
            return _subject as UniRx.IObservable<AvatarInsertAction>;
        }
    }
}
