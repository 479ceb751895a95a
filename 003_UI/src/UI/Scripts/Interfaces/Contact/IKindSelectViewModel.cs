/*
 * Declares four click handlers, one per contact kind, and no state; the kind chosen depends only
 * on which method is called.
 */
namespace UI.Scripts.Interfaces.Contact
{
    public interface IKindSelectViewModel
    {
        // 主な通貨についての説明ボタンを押したとき
        void OnClickAboutMainCurrencyButton();
        // バグ報告ボタンを押したとき
        void OnClickBugReportButton();
        // 質問ボタンを押したとき
        void OnClickQuestionButton();
        // 要望ボタンを押したとき
        void OnClickOpinionDemandButton();
    }
}
