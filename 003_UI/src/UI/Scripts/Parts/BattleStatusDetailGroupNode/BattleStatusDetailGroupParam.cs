/*
 * Carries one unit's resource ID, enemy flag and status-list stream for the status detail window,
 * all fixed at construction.
 */
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Parts.BattleStatusDetailGroupNode
{
    /// <summary>
    /// One unit in the status detail window and the stream of its current statuses.
    /// </summary>
    public class BattleStatusDetailGroupParam
    {
        public BattleStatusDetailGroupParam(string resourceID, bool isEnemy,
            IObservable<IEnumerable<BattleStatusChangeInfo.IBattleStatusDetailParam>> onUpdateStatusListAsObservable)
        {
            // The values are only stored; the stream is not subscribed here, so nothing reads it
            // until a view subscribes.
            ResourceID = resourceID;
            IsEnemy = isEnemy;
            OnUpdateStatusListAsObservable = onUpdateStatusListAsObservable;
        }

        public string ResourceID { get; private set; }

        public bool IsEnemy { get; private set; }

        public IObservable<IEnumerable<BattleStatusChangeInfo.IBattleStatusDetailParam>> OnUpdateStatusListAsObservable { get; private set; }
    }
}
