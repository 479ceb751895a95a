/*
 * Records tutorial progress. Run sets the model's progress to this save point's Id and completes
 * when the model's Persist call emits.
 */
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class SavePoint : TutorialAction
    {
        public string Id;
        
        public SavePoint()
        {
            Type = TutorialActionType.SavePoint;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel)
        {
            // Progress is set before Persist is subscribed, so the persisted state includes this
            // Id.
            return UniRx.Observable.Return(viewModel.TutorialModel).Do(model => model.Progress = Id)
                .SelectMany(model => model.Persist()).AsUnitObservable();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel)
        {
            return UniRx.Observable.ReturnUnit();
        }
    }
}
