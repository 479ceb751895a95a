/*
 * BP shortage dialog model: a live BP amount, the main currency item node and the currency costs
 * of small and large recovery. Its handlers close the dialog, confirm a recovery of a given
 * RecoveryType, or move to the currency shop.
 */
using UI.Scripts.Interfaces.Item;
using UI.Scripts.SubPage;
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IBpShortageViewModel
    {
        IObservable<int> CurrentBpAmountAsObservable { get; }
        IItemListNodeLargeViewModel MainCurrencyItemListNodeLargeViewModel { get; }
        int RequiredCurrencyInSmallBpRecovery { get; }
        int RequiredCurrencyInLargeBpRecovery { get; }
        void OnClickCloseButton();

        void OnClickBpRecoveryConfirmButton(RecoveryType recoveryType);
        void OnClickTransitionToShopMainCurrency();
    }
}
