/*
 * Which units a background change targets. No member is 0, so the default value has no name.
 */
namespace BattleStage.Scripts.Domain.BackGround
{
    public enum BackGroundTargetType
    {
        Actor = 1,
        ActorAndSubject = 2,
        All = 3,
    }
}
