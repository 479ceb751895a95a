/*
 * Describes a hooked event carrying a result; OverwriteResult and UnsubscribeMe both return the
 * event, so calls can be chained.
 */
using System.Collections;

namespace BattleStage.Scripts.Hookable
{
    public interface IHookEvent<TResult>
    {
        int EventNumber { get; }
        bool HasResult { get; }
        IHookEvent<TResult> OverwriteResult(TResult newResult);
        IHookEvent<TResult> UnsubscribeMe();
        IEnumerable HookerInfos { get; }
        TResult Result { get; }
        object Target { get; }
    }
}
