/*
 * Reward popup for a class: main and sub currency items, with accept and close button methods next
 * to matching click streams.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IArenaRewardObtainViewModel
    {
        IObservable<Unit> OnClickAcceptAsObservable { get; }
        IObservable<Unit> OnClickCloseAsObservable { get; }
        IArenaRewardItem MainCurrency { get; }
        IArenaRewardItem SubCurrency { get; }
        string ClassName { get; }
        void OnClickAcceptButton();
        void OnClickCloseButton();
    }
}
