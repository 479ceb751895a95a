/*
 * Base for turn events: holds the turn situation only through a WeakReference wrapper, and
 * TurnSituation returns GetTarget's result on each read.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Utils;
using UniRx;

namespace BattleStage.Scripts.Domain.Models.Events
{
    public abstract class BaseTurnEvent : IDomainEvent
    {
        private readonly WeakReference<TurnSituation> _turnSituation;
        protected BaseTurnEvent(TurnSituation turnSituation)
        {
            _turnSituation = new WeakReference<TurnSituation>(turnSituation);
        }

        /// <summary>ターン状況</summary>
        public TurnSituation TurnSituation => _turnSituation.GetTarget();
    }
}
