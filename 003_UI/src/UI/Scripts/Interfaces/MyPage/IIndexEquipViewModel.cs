/*
 * Click handlers for the equipment menu buttons on the my page index.
 */
namespace UI.Scripts.Interfaces.MyPage
{
    public interface IIndexEquipViewModel
    {
        void OnClickListButton();
        void OnClickUnitSaleButton();
        void OnClickEnhanceButton();
        void OnClickSetButton();
    }
}
