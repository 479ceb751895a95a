/*
 * Runs one in-wave phase task: builds its action, processes it, plays its animation and marks it
 * complete when playback ends. Interrupt events raised by the current action are passed on to this
 * object's own subscribers.
 */
using System;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Timeline;
using UniRx;
using UnityEngine;

/// <summary>
/// WaveAnimationを演出を含め実行する
/// </summary>
public class InWaveAction
{
    private IAction nowAction;

	private Subject<PhaseTask> _onInterruptEventSubject;
	/// <summary>
	/// Holds the subscription to the current action's interrupts; assigning a new one disposes the
	/// previous, so only the latest action is listened to.
	/// </summary>
	private SerialDisposable interruptEventSerialDisposable;

	public InWaveAction()
	{
		interruptEventSerialDisposable = new SerialDisposable();
	}

    public bool IsDone
    {
        get
        {
            //演出が中断された場合はフラグを折る
            return nowAction == null || nowAction.IsComplete;
        }
    }

    public void Do(IPhaseTask inWavePhaseTask)
    {
        // The battle ends when either party has no units left or time is up. In that case no
        // action is created.
        var endBattle = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.Exists == false ||
                        SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.Exists == false ||
                        SingletonMonoBehaviour<BattleController>.Instance.IsTimeUp;
        if (endBattle)
        {

            return;
        }
        nowAction = inWavePhaseTask.MakeAction();
		interruptEventSerialDisposable.Disposable = nowAction.InterruptEventAsObservable()
			.Subscribe(NotifyInterruptEvent);
		
        nowAction.Process();
        // Drop items are prepared after Process, so the action's targets are already chosen.
        nowAction.OnPrepareDropItem();        
        // An action already completed during Process, such as one whose operator could not fire,
        // gets no animation.
        if (nowAction.IsComplete)
        {
            return;
        }
        BuildAndRunAnimation();
    }

    private void BuildAndRunAnimation()
    {
        var animation = nowAction.BuildAnimation();
        if (animation == null)
        {
            // With nothing to play, the action completes at once so IsDone turns true.
            nowAction.OnCompleted();
            return;
        }

        animation.Play();
        animation.Progress.Subscribe(
            unit => { },
            () =>
            {
                // Completion comes from the Progress stream finishing; its per-step values are
                // ignored.
                nowAction.OnCompleted();
            }
        );
    }

	public IObservable<PhaseTask> InterruptEventAsObservable()
	{
		// Created lazily on first request.
		return _onInterruptEventSubject ?? (_onInterruptEventSubject = new Subject<PhaseTask>());
	}

	private void NotifyInterruptEvent(PhaseTask interruptPhaseTask)
	{
		// Interrupts raised before anyone has requested the observable are dropped.
		if (_onInterruptEventSubject == null) { return; }

		_onInterruptEventSubject.OnNext(interruptPhaseTask);
	}
}
