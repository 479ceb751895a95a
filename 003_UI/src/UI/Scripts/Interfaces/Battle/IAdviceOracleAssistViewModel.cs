/*
 * Exposes only a close button handler for the oracle assist advice view.
 */
namespace UI.Scripts.Interfaces.Battle
{
    public interface IAdviceOracleAssistViewModel
    {
        void OnClickCloseButton();
    }
}
