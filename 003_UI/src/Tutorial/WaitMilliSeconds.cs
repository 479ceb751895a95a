/*
 * Pauses the tutorial for the given number of milliseconds, then completes with one Unit.
 */
using UniRx;
using System;

namespace Tutorial
{
    [System.Serializable]
    public class WaitMilliSeconds : TutorialAction
    {
        public int MilliSeconds;

        public WaitMilliSeconds()
        {
            Type = TutorialActionType.WaitMilliSeconds;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel)
        {
            // Timer fires once and then completes. For example, MilliSeconds of 1500 gives a 1.5
            // second wait.
            return UniRx.Observable.Timer(TimeSpan.FromMilliseconds(MilliSeconds)).AsUnitObservable();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel)
        {
            return UniRx.Observable.ReturnUnit();
        }
    }
}
