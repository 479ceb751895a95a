/*
 * A single handler invoked when the battle pause button is pressed.
 */
namespace UI.Scripts.Interfaces.Battle
{
    public interface IBattlePauseButtonViewModel
    {
        /// <summary>
        /// ポーズボタン押下
        /// </summary>
        void OnClickPauseButton();
    }
}
