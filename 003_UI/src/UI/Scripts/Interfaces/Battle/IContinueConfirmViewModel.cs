using UniRx;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Continue prompt after a defeat.
    /// </summary>
    public interface IContinueConfirmViewModel
    {
        /// <summary>
        /// リソース参照用ID
        /// </summary>
        string ResourceID { get; }

        /// <summary>
        /// コンティニューのカウント
        /// </summary>
        int CanContinueCount { get; }

        /// <summary>
        /// 所持しているゲート通貨
        /// </summary>
        int HasMainCurrency { get; }

        /// <summary>
        /// OKボタンタップ
        /// </summary>
        void OnClickAcceptButton();
        
        /// <summary>
        /// 石消費確認ポップアップ表示通知
        /// </summary>
        IObservable<Unit> ShowConfirmConsumeStonePopup { get; }

        /// <summary>
        /// 継続ボタンタップ
        /// </summary>
        void OnClickContinueButton();

        /// <summary>
        /// キャンセルボタンタップ
        /// </summary>
        void OnClickRejectButton();

        /// <summary>
        /// リタイアボタンタップ
        /// </summary>
        void OnClickRetireButton();
    }
}
