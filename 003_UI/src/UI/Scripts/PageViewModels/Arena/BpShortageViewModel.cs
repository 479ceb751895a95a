/*
 * Backs the popup shown when BP runs short. It exposes the player's current BP as a stream, the
 * main-currency item node, and the main-currency costs of the small and large BP recovery.
 * Confirming a recovery asks ConsumablePointData to recover BP and, once a result arrives, moves
 * on to arena party selection. Closing closes the popup.
 */
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Extensions;
using UI.Scripts.SubPage;
using UI.Scripts.Utils;
using UniRx;

namespace UI.Scripts.PageViewModels.Arena
{
    public class BpShortageViewModel : IBpShortageViewModel
    {
        private const int REQUIRED_MAIN_CURRENCY_SMALL = 5;
        private const int REQUIRED_MAIN_CURRENCY_LARGE = 10;
        
        public BpShortageViewModel(IItemListNodeLargeViewModel viewModel)
        {
            // Null BP models are skipped and the stream starts with 0, so a subscriber sees 0
            // before the first real value. Each subscription subscribes to BpModel anew.
            this.CurrentBpAmountAsObservable = ConsumablePointData
                .Instance
                .BpModel
                .Where(x => x != null)
                .Select(x => (int) x.BP)
                .StartWith(0);
            this.MainCurrencyItemListNodeLargeViewModel = viewModel;
        }
        public IObservable<int> CurrentBpAmountAsObservable { get; }
        public IItemListNodeLargeViewModel MainCurrencyItemListNodeLargeViewModel { get; }
        public int RequiredCurrencyInSmallBpRecovery => REQUIRED_MAIN_CURRENCY_SMALL;
        public int RequiredCurrencyInLargeBpRecovery => REQUIRED_MAIN_CURRENCY_LARGE;

        public void OnClickCloseButton()
        {
            PopupController.Instance.CloseStartAsCoroutine();
        }

        public void OnClickBpRecoveryConfirmButton(RecoveryType recoveryType)
        {
            // First keeps only the first result, so each confirmed recovery triggers at most one
            // transition. If the call never emits, no transition happens.
            ConsumablePointData
                .Instance
                .RecoveryBPModel(recoveryType.ToDisplayName())
                .First()
                .Subscribe(_ =>
                {
                    var transition = PopupController.Instance.GetTransition<PartySelectArenaTransition>();
                    TransitionController.Instance.Transition(transition);
                });
        }

        public void OnClickTransitionToShopMainCurrency()
        {
        }
    }
}
