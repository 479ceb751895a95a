/*
 * Gives tutorial steps a base action whose Run and Finish each return an observable that emits one
 * Unit and completes, so callers can chain steps without waiting. The battle subclass routes both
 * calls to overloads that also receive TutorialBattleController.Instance, so its subclasses
 * override only those overloads.
 */
using System;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace Tutorial
{
    [Serializable]
    public class TutorialAction
    {
        public TutorialActionType Type;
        public int ExecutionPriority;

        public TutorialAction()
        {
            Type = TutorialActionType.Undefined;
        }

        public virtual IObservable<Unit> Run(TutorialViewModel viewModel)
        {
            return Observable.ReturnUnit();
        }

        public virtual IObservable<Unit> Finish(TutorialViewModel viewModel)
        {
            return Observable.ReturnUnit();
        }
    }

    [Serializable]
    public class TutorialBattleAction : TutorialAction
    {
        public TutorialBattleAction()
        {
        }

        public override IObservable<Unit> Run(TutorialViewModel viewModel)
        {
            // The singleton is read at each call, so whichever controller is set when the step
            // runs is the one passed on.
            return Run(viewModel, TutorialBattleController.Instance);
        }

        public virtual IObservable<Unit> Run(TutorialViewModel viewModel, TutorialBattleController battleController)
        {
            return Observable.ReturnUnit();
        }

        public override IObservable<Unit> Finish(TutorialViewModel viewModel)
        {
            return Finish(viewModel, TutorialBattleController.Instance);
        }

        public virtual IObservable<Unit> Finish(TutorialViewModel viewModel, TutorialBattleController battleController)
        {
            return Observable.ReturnUnit();
        }
    }
}
