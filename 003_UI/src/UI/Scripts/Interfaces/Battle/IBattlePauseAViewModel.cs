namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Pause screen A.
    /// </summary>
    public interface IBattlePauseAViewModel
    {
        /// <summary>
        /// バトル中断ボタン押下時
        /// </summary>
        void OnClickRetireButton();

        /// <summary>
        /// バトル再開ボタン押下時
        /// </summary>
        void OnClickContinueButton();

        /// <summary>
        /// 設定ボタン押下時
        /// </summary>
        void OnClickConfigButton();
    }
}
