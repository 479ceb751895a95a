/*
 * One gacha draw button: IDs, draws per press, two icon IDs, currency icon, cost and currency
 * type. ConsumedTimes is a writable ReactiveProperty, while MaxTimes and IsTimesRemain are plain
 * values. Presses come in through OnClickButton and go out through ButtonClickObservable.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IGachaButtonListViewModel
    {
        int GachaID { get; }
        int DrawCountAtOnce { get; }
        string IconID1 { get; }
        string IconID2 { get; }
        string CurrencyIconID { get; }
        int RequireCurrency { get; }
        bool IsTimesRemain { get; }
        ReactiveProperty<int> ConsumedTimes { get; }
        int MaxTimes { get; }
        GachaCurrencyType CurrencyType { get; }
        IObservable<Unit> ButtonClickObservable { get; }

        void OnClickButton();
    }
}
