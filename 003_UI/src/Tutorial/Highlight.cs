/*
 * A tutorial step that, on Run, adds a highlight for a named object to the view model, with
 * optional child path, horizontal offset and click blocking, and on Finish removes that same
 * instance.
 */
using System;
using UniRx;
using UnityEngine;

namespace Tutorial
{
    [Serializable]
    public class Highlight : TutorialAction
    {
        public string GameObjectName;
        public string Path;
        public int OffsetX;
        public bool DisableClicks;

        /// <summary>
        /// Kept so Finish removes the instance Run added; Finish before Run passes null.
        /// </summary>
        private HighlightViewModel _highlightViewModel;

        public Highlight()
        {
            Type = TutorialActionType.Highlight;
        }

        public override IObservable<Unit> Run(TutorialViewModel viewModel)
        {
            _highlightViewModel = new HighlightViewModel(GameObjectName, Path, OffsetX, DisableClicks);
            viewModel.HighlightViewModels.Add(_highlightViewModel);

            return Observable.ReturnUnit();
        }

        public override IObservable<Unit> Finish(TutorialViewModel viewModel)
        {
            viewModel.HighlightViewModels.Remove(_highlightViewModel);

            return Observable.ReturnUnit();
        }
    }
}
