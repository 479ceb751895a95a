/*
 * Pairs each of three counts (main currency, sub currency, gold) with a UniRx observable of
 * integer changes, so the value can be read now and changes observed later.
 */
namespace UI.Scripts.Interfaces.Common
{
    public interface IHavePointHeaderAViewModel
    {
        int MainCurrencyCount { get; }
        int SubCurrencyCount { get; }
        int GoldCount { get; }
        UniRx.IObservable<int> ChangeMainCurrencyAsObservable { get; }
        UniRx.IObservable<int> ChangeSubCurrencyAsObservable { get; }
        UniRx.IObservable<int> ChangeGoldAsObservable { get; }
    }
}
