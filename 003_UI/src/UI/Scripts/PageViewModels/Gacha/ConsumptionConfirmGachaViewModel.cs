/*
 * Holds what a gacha confirmation popup shows before currency is spent: currency type, draw type,
 * owned and needed amounts, and draw count, all fixed at construction. The view model does nothing
 * with these values itself. OnNextOkButton pushes a Unit into OnClickOkButton, and whoever
 * subscribed to that stream acts on the confirmation.
 */
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Gacha
{
    public class ConsumptionConfirmGachaViewModel : IConsumptionConfirmGachaViewModel
    {
        private readonly GachaCurrencyType _gachaCurrencyType;
        private readonly GachaTimesType _gachaTimesType;
        private readonly int _haveCurrency;
        private readonly int _needCurrency;
        private readonly int _gachaCount;
        /// <summary>
        /// Emits once for each OnNextOkButton call; no code in this class completes it.
        /// </summary>
        private readonly Subject<Unit> _onClickOkButtonSubject = new Subject<Unit>();

        public ConsumptionConfirmGachaViewModel(GachaCurrencyType gachaCurrencyType, GachaTimesType gachaTimesType, int haveCurrency, int needCurrency, int gachaCount)
        {
            _gachaCurrencyType = gachaCurrencyType;
            _gachaTimesType = gachaTimesType;
            _haveCurrency = haveCurrency;
            _needCurrency = needCurrency;
            _gachaCount = gachaCount;
        }

        public GachaCurrencyType GachaCurrencyType => _gachaCurrencyType;
        public GachaTimesType GachaTimesType => _gachaTimesType;
        public int HaveCurrency => _haveCurrency;
        public int NeedCurrency => _needCurrency;
        public int GachaCount => _gachaCount;
        public IObservable<Unit> OnClickOkButton => _onClickOkButtonSubject;

        public void OnNextOkButton()
        {
            _onClickOkButtonSubject.OnNext(Unit.Default);
        }
    }
}
