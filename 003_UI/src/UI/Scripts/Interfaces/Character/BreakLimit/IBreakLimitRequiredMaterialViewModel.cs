/*
 * One required break-limit material row: its thumbnail, the amount needed and the amount held.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Character.BreakLimit
{
    public interface IBreakLimitRequiredMaterialViewModel
    {
        ICommonItemThumbnailViewModel MaterialThumbnailParam { get; }
        
        int RequiedMaterialAmount { get; }
        
        int HasMaterialAmount { get; }
        
    }
}
