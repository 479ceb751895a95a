/*
 * Data for the currency confirmation before a gacha draw: currency and draw types, held and needed
 * amounts, and draw count. OnNextOkButton is the input, and OnClickOkButton is the Unit stream
 * named for the OK press.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IConsumptionConfirmGachaViewModel
    {
        GachaCurrencyType GachaCurrencyType { get; }
        GachaTimesType GachaTimesType { get; }
        int HaveCurrency { get; }
        int NeedCurrency { get; }
        int GachaCount { get; }

        IObservable<Unit> OnClickOkButton { get; }

        void OnNextOkButton();
    }
}
