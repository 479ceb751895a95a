/*
 * One evolution material row with a thumbnail and the required and held amounts. It has the same
 * shape as the break-limit row but is a separate type.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Character.Evolution
{
    public interface ICharacterEvolutionRequierdMaterialViewModel
    {
        ICommonItemThumbnailViewModel MaterialThumbnailParam { get; }
        
        int RequiedMaterialAmount { get; }
        
        int HasMaterialAmount { get; }
        
    }
}
