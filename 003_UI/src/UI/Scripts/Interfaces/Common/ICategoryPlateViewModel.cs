/*
 * Exposes a category name string and one my-page button click handler.
 */
namespace UI.Scripts.Interfaces.Common
{
    public interface ICategoryPlateViewModel
    {
        string CategoryName { get; }
        
        // マイページボタンを押した時
        void OnClickMyPageButton();
    }
}
