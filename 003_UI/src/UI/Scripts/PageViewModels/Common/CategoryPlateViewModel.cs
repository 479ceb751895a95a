/*
 * Holds a category name and turns each call to OnClickMyPageButton into a Unit emitted on
 * OnClickMyPageButtonObserver, so listeners subscribed there react to each press.
 */
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.PageViewModels.Common
{
    public class CategoryPlateViewModel : ICategoryPlateViewModel
    {
        public CategoryPlateViewModel(string categoryName)
        {
            this.CategoryName = categoryName;
        }

        private readonly Subject<Unit> _onClickMyPageButton = new Subject<Unit>();
        public string CategoryName { get; }

        public IObservable<Unit> OnClickMyPageButtonObserver => _onClickMyPageButton;

        public void OnClickMyPageButton()
        {
            _onClickMyPageButton.OnNext(Unit.Default);
        }
    }
}
