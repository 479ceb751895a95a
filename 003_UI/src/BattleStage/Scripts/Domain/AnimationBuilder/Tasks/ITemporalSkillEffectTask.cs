using UniRx;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    /// <summary>
    /// A task that plays the reaction to one skill effect result of the request.
    /// </summary>
    public interface ITemporalSkillEffectTask
    {
        IObservable<Unit> Create(AnimationRequestData requestData, SkillEffectResultData skillEffectData);
    }
}
