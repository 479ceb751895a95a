/*
 * Describes one arena reward popup: the main and sub currency rewards, each shown with a fixed
 * thumbnail resource and the given amount, plus the class name. Button handlers relay accept and
 * close clicks through subjects that the view subscribes to.
 */
using UI.Scripts.Interfaces.Arena;
using UniRx;

namespace UI.Scripts.PageViewModels.Arena
{
    public class ArenaRewardObtainViewModel : IArenaRewardObtainViewModel
    {
        /// <summary>
        /// Fixed resource IDs that select the thumbnails of the two currencies. The amounts come
        /// from the constructor.
        /// </summary>
        private const string MAIN_CURRENCY_FIXED_RESOURCE_ID = "Itm0003";
        private const string SUB_CURRENCY_FIXED_RESOURCE_ID = "Itm0002";
        private readonly Subject<Unit> _onClickAccept  = new Subject<Unit>();
        private readonly Subject<Unit> _onClickClose  = new Subject<Unit>();

        public ArenaRewardObtainViewModel(int mainCurrencyAmount, int subCurrencyAmount, string className)
        {
            MainCurrency = 
                new ArenaRewardItemViewModel(
                    new ArenaItemThumbnailViewModel(MAIN_CURRENCY_FIXED_RESOURCE_ID)
                    , mainCurrencyAmount);
            SubCurrency =
                new ArenaRewardItemViewModel(
                    new ArenaItemThumbnailViewModel(SUB_CURRENCY_FIXED_RESOURCE_ID)
                    , subCurrencyAmount);
            ClassName = className;
        }
        
        public IObservable<Unit> OnClickAcceptAsObservable => _onClickAccept.AsObservable();
        public IObservable<Unit> OnClickCloseAsObservable => _onClickClose.AsObservable();
        public IArenaRewardItem MainCurrency { get; private set; }
        public IArenaRewardItem SubCurrency { get; private set; }
        public string ClassName { get; private set; }

        /// <summary>
        /// Each click emits one Unit, which Subject delivers synchronously to the current
        /// subscribers of OnClickAcceptAsObservable.
        /// </summary>
        public void OnClickAcceptButton()
        {
            _onClickAccept.OnNext(Unit.Default);
        }

        public void OnClickCloseButton()
        {
            _onClickClose.OnNext(Unit.Default);
        }
    }
}
