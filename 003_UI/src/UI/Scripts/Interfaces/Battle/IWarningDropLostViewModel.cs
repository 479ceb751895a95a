namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Warning that drops will be lost.
    /// </summary>
    public interface IWarningDropLostViewModel
    {
        /// <summary>
        /// ドロップアイテム消失警告
        /// </summary>
        IAcquiredItemAmountViewModel ItemAmount { get; }

        /// <summary>
        /// OK押下
        /// </summary>
        void OnClickAcceptButton();
    }
}
