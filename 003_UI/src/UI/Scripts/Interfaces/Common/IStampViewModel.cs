/*
 * Declares one stamp: an integer image ID, a reactive selected flag, an observable of
 * IStampViewModel for clicks, and methods that change selection.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Common
{
    // Stamp用
    // 　押すと送信　or　データの送信のみ　のどちらか
    // 　押すと色が変わるのと、違うスタンプパーツだと元に戻る処理

    public interface IStampViewModel
    {
        int StampImageID { get; }
        IReadOnlyReactiveProperty<bool> IsSelectedStamp { get; }
        // Stampを押したとき
        IObservable<IStampViewModel> OnClickStampViewModelAsObservable();
        void OnClickStamp(bool selected);
        // 対象以外のリストの値を変更
        void ChangeSelectedStamp();
    }
}
