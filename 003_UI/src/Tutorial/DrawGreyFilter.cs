/*
 * A tutorial step that turns on a grey overlay with the set alpha and z-order on Run, and turns it
 * off on Finish, completing one frame later.
 */
using System;
using UniRx;
using UnityEngine;

namespace Tutorial
{
    [Serializable]
    public class DrawGreyFilter : TutorialAction
    {
        /// <summary>
        /// The 0 to 255 range in the header is not checked here; the value passes through as is.
        /// </summary>
        [Header("フィルターの透明度(0 ~ 255)")]
        public int Alpha;
        public int ZOrder;

        public DrawGreyFilter()
        {
            Type = TutorialActionType.DrawGreyFilter;
        }

        public override IObservable<Unit> Run(TutorialViewModel viewModel)
        {
            viewModel.GreyFilterViewModel.Alpha = Alpha;
            viewModel.GreyFilterViewModel.ZOrder = ZOrder;
            viewModel.GreyFilterViewModel.Active = true;

            return Observable.ReturnUnit();
        }

        public override IObservable<Unit> Finish(TutorialViewModel viewModel)
        {
            viewModel.GreyFilterViewModel.Active = false;
            return Observable.NextFrame().AsUnitObservable();
        }
    }
}
