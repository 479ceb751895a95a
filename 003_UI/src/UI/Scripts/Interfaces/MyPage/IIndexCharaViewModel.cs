
/*
 * Click handlers for each button of the character menu on the my page index; none takes arguments
 * or returns a value.
 */
namespace UI.Scripts.Interfaces.MyPage
{
    public interface IIndexCharaViewModel
    {
        void OnClickPartyButton();
        void OnClickListButton();
        void OnClickUnitSaleButton();
        void OnClickEnhanceButton();
        void OnClickEvolutionButton();
        void OnClickBreakLimitButton();
    }
}
