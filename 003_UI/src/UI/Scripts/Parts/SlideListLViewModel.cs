/*
 * Holds the character thumbnail list that SlideListLView reads. The constructor stores the
 * reference as given, and only this class can reassign it.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Parts
{
    public class SlideListLViewModel
     : ISlideListLViewModel
     {
         public SlideListLViewModel(List<ICommonCharacterThumbnailViewModel> thumbnailList)
         {
             CharacterThumbnailList = thumbnailList;
         }

         public List<ICommonCharacterThumbnailViewModel> CharacterThumbnailList { get; private set; }
     }
}
