/*
 * Holds an ICategoryPlateViewModel and takes clicks for type selection and the help page.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Contact
{
    public interface IContactMainViewModel
    {
        ICategoryPlateViewModel CategoryPlate { get; }
        
        // 種別から選択ボタンを押した時
        void OnClickTypeSelection();
        // ヘルプページボタンを押した時
        void OnClickHelpPage();
    }
}
