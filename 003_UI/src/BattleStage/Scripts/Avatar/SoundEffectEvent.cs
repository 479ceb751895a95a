/*
 * Describes one sound cue read from split animation-event data. A cue either plays an avatar
 * animation sound, chosen by animation type, or a hit-effect sound, chosen by effect name; in both
 * cases it carries a zero-based clip index.
 */
namespace BattleStage.Scripts.Avatar
{
    public class SoundEffectEvent
    {
        public bool IsAvatarAnimeSE { get; }
        public int PlayIndex { get; }

        //HIT_EFFECT用
        public string HitEffectName { get; }

        //このタイミングでヒットエフェクトで指定された音か、AvatarAnimationAnimationで指定された音かのどちらを流すかを判断する
        private const int SOUND_INDEX_NUMBER = 2;

        public SoundEffectEvent(string[] splitData, Script_SpriteStudio_Root root)
        {
            IsAvatarAnimeSE = root.IsAnimationRoot();
            if (IsAvatarAnimeSE)
            {
                AnimationType = root.GetAnimationType();
            }
            else
            {
                HitEffectName = root.GetAnimationData().Name;
            }

            //サウンド1フレーム目がインデックスの0番目で使われるということを定義
            PlayIndex = int.Parse(splitData[SOUND_INDEX_NUMBER]) - 1;
        }

        public static bool IsSoundEffectEvent(string[] splitData)
        {
            return splitData[0] == "Se";
        }

        public AvatarAnimationType AnimationType { get; }
    }
}
