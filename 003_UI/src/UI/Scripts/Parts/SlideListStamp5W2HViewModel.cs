/*
 * Holds the stamp grid and the currently chosen stamp. One StampViewModel is created per ID with
 * false as its second argument, and the selection is set from outside.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.Parts
{
    public class SlideListStamp5W2HViewModel : ISlideListStamp5W2HViewModel
    {
        public List<IStampViewModel> StampViewModelList { get; }

        public IStampViewModel SelectedStampViewModel => _selectedStampViewModel;

        public IObservable<Unit> OnClickStampObservable => _onClickStampSubject;

        private IStampViewModel _selectedStampViewModel;
        private readonly Subject<Unit> _onClickStampSubject = new Subject<Unit>();

        public SlideListStamp5W2HViewModel(List<int> stampIdList)
        {
            StampViewModelList = stampIdList.Select(id => new StampViewModel(id, false)).Cast<IStampViewModel>().ToList();
        }

        public void SetSelectedStampViewModel(IStampViewModel stampViewModel)
        {
            _selectedStampViewModel = stampViewModel;

            // Passing null also calls ChangeSelectedStamp on every stamp in the list.
            if (_selectedStampViewModel == null)
            {
                StampViewModelList.ForEach(x => x.ChangeSelectedStamp());
            }

            // Subscribers are notified on every call, including when the selection is cleared.
            _onClickStampSubject.OnNext(Unit.Default);
        }
    }
}
