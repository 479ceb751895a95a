/*
 * Undoes the staging of a special skill. It puts the operator avatar back where it stood,
 * reactivates persistent effects on every unit of both parties, and restores enemy focus when a
 * focus target exists. It then shows the unit statuses and fly text again, and emits once and
 * completes on subscription.
 */
using BattleStage.Scripts.Controller;
using System;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    public class RestoreAfterSpecialSkill : ITemporalTask
    {
        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            // The position is read when the task is built, not when it runs, so Create must be
            // called before the special skill moves the avatar.
            var originalPosition = requestData.EffectTarget.OperatorUnit.Avater.transform.position;

            return Observable.Create<Unit>(
                observer =>
                {
                    requestData.EffectTarget.OperatorUnit.Avater.transform.position = originalPosition;

                    SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.AllBattleUnits.Foreach(x => x.Avater.WaitingMotion.ActivatePersistentEffect());
                    SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.AllBattleUnits.Foreach(x => x.Avater.WaitingMotion.ActivatePersistentEffect());
                    
                    var enemyParty = SingletonMonoBehaviour<BattleController>.Instance.Model.EnemyParty;
                    if (enemyParty.ExistFocusTarget)
                    {
                        SingletonMonoBehaviour<BattleController>.Instance.InputController.TurnOnFocus();
                    }

                    SingletonMonoBehaviour<BattleController>.Instance.InputController.ShowBattleUnitStatuses();
                    SingletonMonoBehaviour<BattleController>.Instance.UIView.ShowBattleFlyTextNodes();
                    
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                    // Disposal only writes a log line.
                    return Disposable.Create(() => { UnityEngine.Debug.Log("スペシャルスキル終了"); });
                });
        }
    }
}
