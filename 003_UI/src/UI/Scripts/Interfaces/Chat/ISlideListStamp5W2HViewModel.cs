/*
 * Declares a stamp list with its stamp view models, the current selection, a Unit click stream,
 * and a setter, the only declared way to change that selection.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.Interfaces.Chat
{
    public interface ISlideListStamp5W2HViewModel
    {
        List<IStampViewModel> StampViewModelList { get; }
        IStampViewModel SelectedStampViewModel { get; }
        IObservable<Unit> OnClickStampObservable { get; }
        
        // 選ばれたスタンプをセット
        void SetSelectedStampViewModel(IStampViewModel stampViewModel);
    }
}
