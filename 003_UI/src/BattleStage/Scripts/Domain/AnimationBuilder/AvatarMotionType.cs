/*
 * Names the motion kinds an avatar animation can be built for, numbered 0 to 8.
 */
namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    public enum AvatarMotionType
    {
        PrologueRunning,
        WaveRunning,
        ShortRangeAttack,
        LongRangeAttack,
        SpecialSkill,
        Burst,
        JoinSubUnit,
        Continue,
        Inactive
    }
}
