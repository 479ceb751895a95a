/*
 * Builds the display values for a large shop row of one character from a GoodsContents entry: a
 * thumbnail view model, the name, the count as text and four stats.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using Program.Scripts.Domains.Shop;

namespace UI.Scripts.PageViewModels.Shop
{
    public class CharacterListLargeViewModel : ICharacterListLargeViewModel
    {
        public CharacterListLargeViewModel( GoodsContents data)
        {
            CommonCharacterThumbnailViewModel = new ShopCharacterThumbnailViewModel( data.Character, false, true);
            
            CharacterNameText = data.Character.Name;
            // The count is shown as its plain decimal string, for example 5 becomes "5".
            CharacterAmountText = data.Currentcount.ToString();

            // The list carries no labels, so positions 0 to 3 are HP, Attack, Defense and Agility
            // in that order.
            ParameterList = new List<int>
            {
                data.Character.Strength.Hp,
                data.Character.Strength.Attack,
                data.Character.Strength.Defense,
                data.Character.Strength.Agility
            };
        }


        public ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; }
        
        public string CharacterNameText { get; }
        
        public string CharacterAmountText { get; }
        
        public List<int> ParameterList { get; }
    }
}
