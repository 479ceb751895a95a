/*
 * Supplies the item screen's category plate; the class acts as its own plate view model and gives
 * the fixed category name shown on the plate.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Item
{
    /// <summary>
    /// アイテム画面ビューモデル
    /// </summary>
    public class ItemMainViewModel : ICategoryPlateViewModel
    {
        public ICategoryPlateViewModel CategoryPlate => this;
        
        public string CategoryName => "アイテム";
        public void OnClickMyPageButton()
        {
        }
    }
}
