/*
 * Turns one evolution material requirement into a display row that pairs the amount the recipe
 * needs with the amount the player holds. The row also serves as its own item thumbnail view
 * model.
 */
using Program.Scripts.Domains.Character.Evolution;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Character.Evolution;

namespace UI.Scripts.PageViewModels.Character.Evolution
{
    public class CharacterEvolutionRequierdMaterialViewModel :
           ICharacterEvolutionRequierdMaterialViewModel, ICommonItemThumbnailViewModel
    {
        public CharacterEvolutionRequierdMaterialViewModel(EvolutionMaterial material, Program.Scripts.Domains.Item.Item havingItem)
        {
            ResourceID = material.IconId;
            RequiedMaterialAmount = material.Amount;
            // A null held item counts as none owned, giving 0. Otherwise the item's count is cast
            // to int.
            HasMaterialAmount = havingItem == null ? 0 : (int)havingItem.Count;
        }

        public ICommonItemThumbnailViewModel MaterialThumbnailParam => this;

        public string ResourceID { get; }
        /// <summary>
        /// The thumbnail is display-only: it is not touchable, and click and long press do nothing.
        /// </summary>
        public bool IsTouchable => false;

        public void OnClick()
        {
        }

        public void OnLongPress()
        {
        }

        public int RequiedMaterialAmount { get; }
        public int HasMaterialAmount { get; }
    }
}
